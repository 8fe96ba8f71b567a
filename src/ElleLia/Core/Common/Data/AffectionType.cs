namespace ElleLia.Core.Common.Data
{
    /// <summary>
    /// Whether an effect helps or hinders what it affects.
    /// </summary>
    public enum AffectionType
    {
        Buff,
        Debuff
    }
}
