/*
 * Groups item schemes that share one renewal time, optionally drawing replacements at random from
 * a separate scheme list.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Configs/Extraction/Pickables Renewal Group",
        fileName = "Pickables_Renewal_Group")]
    public class PickablesRenewalGroupSO : DatabaseElementSO
    {
        [SerializeField]
        private ItemSchemeSO[] _itemSchemes;
        [SerializeField]
        private TimeReference _timeReference;
        [SerializeField]
        private bool _isRandom;
        [SerializeField]
        private ItemSchemeSO[] _randomSchemes;

        public override string ElementName => name;

        public ItemSchemeSO[] ItemSchemes => _itemSchemes;
        /// <summary>
        /// Exposes the TimeReference as ticks, whereas ExtractionGroupConfigSO reads its
        /// TimeReference as minutes.
        /// </summary>
        public int Time => _timeReference.Ticks;
        public bool IsRandom => _isRandom;
        public ItemSchemeSO[] RandomSchemes => _randomSchemes;

        /// <summary>
        /// With int arguments, Random.Range excludes the upper bound, so the index spans 0 to
        /// Length - 1. The random list must therefore not be empty.
        /// </summary>
        public ItemSchemeSO GetRandomScheme()
            => _randomSchemes[Random.Range(0, _randomSchemes.Length)];
    }
}
