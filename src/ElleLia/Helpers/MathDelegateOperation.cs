namespace ElleLia.Helpers
{
    /// <summary>
    /// How the results of a FloatDelegate's members are combined.
    /// </summary>
    public enum MathDelegateOperation
    {
        Plus
    }
}
