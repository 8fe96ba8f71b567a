namespace ElleLia.VF.Construction.Data
{
    /// <summary>
    /// Limits set on an object by the construction module (not part of this code, so nothing
    /// implements it and callers treat a missing limitter as no limit).
    /// </summary>
    public interface ILimitterObjectManager
    {
        bool Has(ObjectLimitterFlags p_flags);
    }
}
