namespace ElleLia.Helpers
{
    /// <summary>
    /// How the answers of a BoolDelegate's members are combined.
    /// </summary>
    public enum BoolDelegateOperation
    {
        And
    }
}
