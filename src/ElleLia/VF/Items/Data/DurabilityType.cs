namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// How an item loses durability: not at all, or a part of it on each use.
    /// </summary>
    public enum DurabilityType
    {
        None,
        Relative
    }
}
