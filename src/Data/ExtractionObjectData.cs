/*
 * Runtime durability and current stage of one extractable object, settable only within its
 * assembly.
 */
namespace ElleLia.VF.Extraction.Data
{
    public class ExtractionObjectData
    {
        public int MaxDurability { get; internal set; }
        public int CurrentDurability { get; internal set; }
        public int CurrentStage { get; internal set; }
    }
}
