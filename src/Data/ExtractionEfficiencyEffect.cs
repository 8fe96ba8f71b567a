/*
 * Defines an effect that carries a single extraction speed modifier. Parameters holds the tunable
 * value, and effect scaling multiplies it in place. Data binds those parameters to an object
 * container and a set of conditions, and reports itself as a buff or debuff from the modifier.
 * Saving writes the modifier to slot 0 and creates one runtime register per condition. Loading
 * reads the modifier back and then rebuilds the conditions one by one as each runtime register is
 * delivered.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Common.Data;
using ElleLia.Core.Effects.Data;
using ElleLia.Core.Save.Data;
using ElleLia.Core.Save.Logic;
using UnityEngine;
using Object = System.Object;

namespace ElleLia.VF.Extraction.Data
{
    public sealed class ExtractionEfficiencyEffect
    {
        [Serializable]
        public class Parameters : IEffectParameters, IEffectParametersModifiable
        {
            /// <summary>
            /// Default of 0.25, which AffectionType classifies as a debuff because it is below 1.
            /// </summary>
            public float SpeedModifier = 0.25f;

            public IEffectParameters Copy()
            {
                return new Parameters
                {
                    SpeedModifier = SpeedModifier,
                };
            }

            public void Modify(float p_modifier)
            {
                // Scaling is multiplicative, so a modifier of 0.25 modified by 2 becomes 0.5.
                SpeedModifier *= p_modifier;
            }
        }

        public class Data : IEffectData
        {
            public IObjectContainer Container => _container;
            public ICondition[] Conditions => _conditions;

            private IObjectContainer _container;
            private ICondition[] _conditions;

            public AffectionType AffectionType
            {
                get
                {
                    // Exactly 1 counts as a buff. NaN satisfies neither pattern, so it falls
                    // through to the default branch and throws.
                    switch (Params.SpeedModifier)
                    {
                        case >= 1f:
                            return AffectionType.Buff;
                        case < 1f:
                            return AffectionType.Debuff;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            public Parameters Params => _params;
            private Parameters _params;

            public Data()
            {
            }

            public Data(IObjectContainer p_container, ICondition[] p_conditions, Parameters p_parameters)
            {
                _container = p_container;
                _conditions = p_conditions;
                _params = p_parameters;
            }

            public void Save(ISaveRegisterController p_register, EffectsDatabaseSO p_effectsDatabase)
            {
                // The modifier must stay in slot 0 because Load reads it from that slot.
                p_register.SetValue(0, _params.SpeedModifier);

                // Old runtime registers are cleared first, so repeated saves do not pile up
                // condition registers.
                p_register.RemoveAllRuntimeElements();

                var conditionRegisters = p_effectsDatabase.SaveRegisters.ConditionRegisters;
                for (var i = 0; i < Conditions.Length; i++)
                {
                    var condition = Conditions[i];
                    var registerDefinition = conditionRegisters.GetRegisterByType(condition.GetType());
                    var registerID = p_register.CreateRuntimeRegister(registerDefinition);
                    // The condition is captured and written only when the register itself saves,
                    // rather than during this loop.
                    p_register.SubscribeRuntimeRegisterSaveCallback(registerID,
                        register => condition.Save(register));
                }
            }

            public void Load(ILoadRegisterController p_register, EffectsDatabaseSO p_effectsDatabase,
                IProjectContainer p_container)
            {
                // The loaded effect is always attached to the project's player, whatever container
                // it was saved with.
                _container = p_container.Player;
                // Conditions start empty and grow by one for each runtime register the load
                // callback receives.
                _conditions = Array.Empty<ICondition>();
                _params = new Parameters();

                _params.SpeedModifier = p_register.GetValue<float>(0);

                var conditionRegisters = p_effectsDatabase.SaveRegisters.ConditionRegisters;

                p_register.SubscribeRuntimeRegisterLoadCallback(register =>
                {
                    var condition =
                        (ICondition) Activator.CreateInstance(conditionRegisters.GetTypeByRegister(register.Definition));
                    condition.Load(register);

                    // Each callback enlarges the array by one and stores the new condition in the
                    // last slot. Three saved conditions therefore cause three resizes.
                    Array.Resize(ref _conditions, Conditions.Length + 1);
                    _conditions[^1] = condition;
                });
            }
        }
    }
}
