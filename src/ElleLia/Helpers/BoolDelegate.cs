namespace ElleLia.Helpers
{
    /// <summary>
    /// Handler that answers yes or no; see DelegateExtensions for combining several.
    /// </summary>
    public delegate bool BoolDelegate();
}
