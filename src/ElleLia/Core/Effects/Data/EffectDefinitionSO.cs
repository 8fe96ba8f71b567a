using System;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// An effect kind of the effects database; its parameters are of ParametersType.
    /// </summary>
    public abstract class EffectDefinitionSO : DatabaseElementSO
    {
        public abstract Type ParametersType { get; }

        public override string ElementName => name;
    }
}
