using System;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Construction.Data
{
    /// <summary>
    /// Tool settings of a tool scheme: tier, category and durability.
    /// </summary>
    [Serializable]
    public class ToolData
    {
        /// <summary>
        /// Tool tiers, lowest first.
        /// </summary>
        public enum Tier
        {
            Stone,
            Iron,
            Steel
        }

        [SerializeField]
        private Tier _toolTier;
        [SerializeField]
        private ItemCategorySO _category;
        [SerializeField]
        private DurabilityType _durabilityType;
        [SerializeField, Min(0)]
        private float _maxDurability = 100f;

        public Tier ToolTier => _toolTier;
        public ItemCategorySO Category => _category;
        public DurabilityType DurabilityType => _durabilityType;
        public float MaxDurability => _maxDurability;
    }
}
