using System;
using UnityEngine;

namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// Register definitions under which effects save their parts.
    /// </summary>
    [Serializable]
    public class EffectSaveRegisters
    {
        [SerializeField]
        private ConditionRegisters _conditionRegisters = new ConditionRegisters();

        public ConditionRegisters ConditionRegisters => _conditionRegisters;
    }
}
