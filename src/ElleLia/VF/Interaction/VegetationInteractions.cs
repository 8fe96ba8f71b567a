namespace ElleLia.VF.Interaction
{
    /// <summary>
    /// IDs of the vegetation interaction definitions in the interactions database.
    /// </summary>
    public enum VegetationInteractions : uint
    {
        Pickable = 458752,
        FallenTree = 458755,
        SmallTreeStump = 458756,
        SmallTree = 458757,
        Collectable = 458759,
        WoodcuttingStump = 458772
    }
}
