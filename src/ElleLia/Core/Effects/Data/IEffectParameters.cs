namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// Parameters an effect is applied with.
    /// </summary>
    public interface IEffectParameters
    {
        IEffectParameters Copy();
    }
}
