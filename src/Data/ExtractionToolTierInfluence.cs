/*
 * Serializable pair that links one tool tier to a hit-point value, looked up by tier in the tool
 * tiers config.
 */
using ElleLia.VF.Construction.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Data
{
    [System.Serializable]
    public struct ExtractionToolTierInfluence
    {
        [SerializeField]
        private ToolData.Tier _tier;
        [SerializeField]
        private int _hitPoints;

        public ToolData.Tier Tier => _tier;
        public int HitPoints => _hitPoints;

        /// <summary>
        /// Creates an entry for a tier whose hit points stay zero until edited.
        /// </summary>
        public ExtractionToolTierInfluence(ToolData.Tier p_tier)
        {
            _tier = p_tier;
            _hitPoints = 0;
        }
    }
}
