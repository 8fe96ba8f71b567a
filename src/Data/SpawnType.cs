/*
 * Position mode for extraction VFX, read through ExtractionGroupConfigSO.VfxSpawnType.
 */
namespace ElleLia.VF.Extraction.Data
{
    public enum SpawnType
    {
        Pivot,
        HitPoint
    }
}
