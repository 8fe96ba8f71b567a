/*
 * Asset-menu config for a water extraction group, holding a localized name and two item schemes
 * that WaterCollectableInteractableManager reads: the waterskin a fill removes, and the
 * dirty-water item given or used on each draw.
 */
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Configs/Extraction/Water Extraction Group Config", fileName = "Water_Extraction_Group_Config")]
    internal class WaterExtractionGroupConfigSO : ExtractionGroupConfigSO
    {
        #region Fields

        [SerializeField]
        private LocalizedString _name;


        [SerializeField]
        private Items.Data.ItemSchemeSO _waterskin;

        [SerializeField] 
        private Items.Data.ItemSchemeSO _dirtyWater;

        #endregion

        #region Properties

        public LocalizedString Name => _name;

        public Items.Data.ItemSchemeSO Waterskin => _waterskin;

        public Items.Data.ItemSchemeSO DirtyWater => _dirtyWater;

        #endregion
    }
}
