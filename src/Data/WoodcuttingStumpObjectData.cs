/*
 * Serializable settings for one woodcutting stump. They hold its cutting data entries, localized
 * name, animation, required tool category and equipment slot, and the hit effect and Wwise hit
 * sound.
 */
using System;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;
using UnityEngine.VFX;
using UnityEngine.Localization;
using ElleLia.Core.Animator.Data;
using ElleLia.VF.Items.Data;
using Event = AK.Wwise.Event;

namespace ElleLia.VF.Extraction.Data
{
    [System.Serializable]
    public class WoodcuttingStumpObjectData
    {
        [SerializeField]
        private WoodcuttingObjectData[] _cuttingDatas;
        [SerializeField]
        private LocalizedString _name;
        [SerializeField]
        private AnimationActionSO _animationSetElement;
        [SerializeField]
        private ItemCategorySO _toolCategory;
        [SerializeField]
        private EquipmentSlotDefinitionSO _toolSlot;
        [SerializeField]
        private VisualEffect _hitVfx;

        [SerializeField]
        private Event _hitSfx;

        /// <summary>
        /// Resolves the localized string on each read with no fallback. This differs from
        /// ExtractionTypeSO.Name, which uses the asset name when the entry is empty.
        /// </summary>
        public string Name => _name.GetLocalizedString();
        public WoodcuttingObjectData[] CuttingDatas => _cuttingDatas;
        public AnimationActionSO AnimationSetElement => _animationSetElement;
        public ItemCategorySO ToolCategory => _toolCategory;
        public EquipmentSlotDefinitionSO ToolSlot => _toolSlot;
        public VisualEffect HitVfx => _hitVfx;
        public Event HitSfx => _hitSfx;
    }
}
