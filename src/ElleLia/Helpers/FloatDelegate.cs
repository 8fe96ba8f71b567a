namespace ElleLia.Helpers
{
    /// <summary>
    /// Handler that gives a number for an argument; see DelegateExtensions for combining several.
    /// </summary>
    public delegate float FloatDelegate<T>(T p_arg);
}
