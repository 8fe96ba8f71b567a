using System.Collections.Generic;
using System.Linq;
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
        public IEnumerable<IEffectData> Datas => _datas.Cast<IEffectData>();

        protected EffectsController()
        {
        }

        protected EffectsController(TDefinition p_definition)
        {
            Definition = p_definition;
        }

        // A controller made without a definition takes every definition of its type.
        public bool Controls(EffectDefinitionSO p_definition)
        {
            return Definition != null ? Definition == p_definition : p_definition is TDefinition;
        }

        public abstract IEffectData CreateEffectData(IObjectContainer p_container, ICondition[] p_conditions, IEffectParameters p_effectParameters);

        public void AddEffectData(IEffectData p_data)
        {
            _datas.Add((TData)p_data);
        }

        public void RemoveEffectData(IEffectData p_data)
        {
            _datas.Remove((TData)p_data);
        }
    }
}
