namespace ElleLia.VF.Interaction
{
    /// <summary>
    /// IDs of the mining interaction definitions in the interactions database.
    /// </summary>
    public enum MineableInteractions : uint
    {
        Minable = 458758
    }
}
