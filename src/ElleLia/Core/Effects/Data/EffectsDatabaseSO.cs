using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// Every effect definition of the game, with the registers effects are saved under.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Effects/Effects Database")]
    public class EffectsDatabaseSO : DatabaseSO<EffectDefinitionSO>
    {
        [SerializeField]
        private EffectSaveRegisters _saveRegisters = new EffectSaveRegisters();

        [field: SerializeField] public override EffectDefinitionSO[] Elements { get; set; }

        public EffectSaveRegisters SaveRegisters => _saveRegisters;
    }
}
