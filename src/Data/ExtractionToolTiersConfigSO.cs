/*
 * Maps tool tiers to hit-point values for one item category, stored through Odin serialization and
 * searched linearly by tier.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using ElleLia.VF.Items.Data;
using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Configs/Extraction/Extraction Tool Tier Config",
        fileName = "Extraction_Tool_Tiers_Config")]
    public class ExtractionToolTiersConfigSO : SerializedScriptableObject
    {
        [SerializeField]
        private ItemCategorySO _itemCategory;
        [OdinSerialize]
        private List<ExtractionToolTierInfluence> _data = new List<ExtractionToolTierInfluence>();

        public ItemCategorySO ItemCategory => _itemCategory;
        public IReadOnlyList<ExtractionToolTierInfluence> Data => _data;

        /// <summary>
        /// Returns the hit points of the first entry that matches the tier, so later duplicates are
        /// ignored. An unmatched tier falls back to the first entry, which requires the list to
        /// hold at least one element.
        /// </summary>
        public int GetHitPointsForTier(Construction.Data.ToolData.Tier p_tier)
        {
            foreach (var e in _data)
            {
                if (e.Tier == p_tier)
                    return e.HitPoints;
            }

            return _data[0].HitPoints;
        }
    }
}
