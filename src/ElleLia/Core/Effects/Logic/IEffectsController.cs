/*
 * Implemented by EffectsController. EffectsSceneManager chooses a controller with Controls and
 * stores what CreateEffectData returns through AddEffectData.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Data;

namespace ElleLia.Core.Effects.Logic
{
    /// <summary>
    /// Keeps the applied data of one effect kind.
    /// </summary>
    public interface IEffectsController
    {
        IEnumerable<IEffectData> Datas { get; }

        bool Controls(EffectDefinitionSO p_definition);
        /// <summary>
        /// When an effect is loaded, this is called with all arguments null, before the data's Load
        /// fills it.
        /// </summary>
        IEffectData CreateEffectData(IObjectContainer p_container, ICondition[] p_conditions, IEffectParameters p_effectParameters);
        void AddEffectData(IEffectData p_data);
        void RemoveEffectData(IEffectData p_data);
    }
}
