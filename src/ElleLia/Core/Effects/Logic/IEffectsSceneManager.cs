using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Effects.Data;

namespace ElleLia.Core.Effects.Logic
{
    /// <summary>
    /// Applies effects in the scene through the controllers of their kinds.
    /// </summary>
    public interface IEffectsSceneManager : ILogicManager<ISceneContainer>
    {
        IReadOnlyList<IEffectsController> Controllers { get; }

        void AddEffectsController(IEffectsController p_controller);
        IEffectData ApplyEffect(EffectDefinitionSO p_definition, IEffectParameters p_parameters, ICondition[] p_conditions, IObjectContainer p_container);
    }
}
