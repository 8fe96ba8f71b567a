namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// Effect parameters that a modifier can scale.
    /// </summary>
    public interface IEffectParametersModifiable
    {
        void Modify(float p_modifier);
    }
}
