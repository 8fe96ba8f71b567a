using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Common.Data;
using ElleLia.Core.Save.Logic;

namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// One applied effect: the container it affects, its conditions and its saved state.
    /// </summary>
    public interface IEffectData
    {
        IObjectContainer Container { get; }
        ICondition[] Conditions { get; }
        AffectionType AffectionType { get; }

        void Save(ISaveRegisterController p_register, EffectsDatabaseSO p_effectsDatabase);
        void Load(ILoadRegisterController p_register, EffectsDatabaseSO p_effectsDatabase, IProjectContainer p_container);
    }
}
