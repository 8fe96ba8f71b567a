namespace ElleLia.VF.Interaction
{
    /// <summary>
    /// IDs of the windlass well interaction definitions in the interactions database.
    /// </summary>
    public enum WindlassWellInteractions : uint
    {
        Use = 458781
    }
}
