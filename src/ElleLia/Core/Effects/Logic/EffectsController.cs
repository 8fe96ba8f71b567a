using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Data;

namespace ElleLia.Core.Effects.Logic
{
    /// <summary>
    /// Base of the controllers of one effect definition: holds the effect data applied with it.
    /// </summary>
    public abstract class EffectsController<TData, TDefinition> : IEffectsController
        where TData : IEffectData
        where TDefinition : EffectDefinitionSO
    {
        protected List<TData> _datas = new List<TData>();

        public TDefinition Definition { get; }

        protected EffectsController()
        {
        }

        protected EffectsController(TDefinition p_definition)
        {
            Definition = p_definition;
        }

        public abstract IEffectData CreateEffectData(IObjectContainer p_container, ICondition[] p_conditions, IEffectParameters p_effectParameters);
    }
}
