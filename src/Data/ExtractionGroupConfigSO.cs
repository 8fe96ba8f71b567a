/*
 * Holds the designer-set configuration for one group of extractable resources. It covers the
 * extraction type, whether and which tool is needed, regeneration timing, the ordered stages with
 * their durability and loot, and the effect and audio settings used when extracting. The
 * tool-related getters all hinge on the single _requireTool flag, so consumers see null or a
 * default tier when no tool is required, even if the serialized fields still hold values. The VFX
 * getter likewise returns null through HasVfx when no prefab is assigned. The nested
 * ExtractionStageData keeps each stage's durability and loot table together.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using System;
using AK.Wwise;
using UnityEngine.VFX;

namespace ElleLia.VF.Extraction.Data
{
    [System.Serializable]
    [CreateAssetMenu(menuName = "Configs/Extraction/Extraction Group Config", 
        fileName = "Extraction_Group_Config")]
    public class ExtractionGroupConfigSO : DatabaseElementSO
    {
        [SerializeField]
        private ExtractionTypeSO _type;
        [SerializeField]
        private Sprite _resourceImage;
        [SerializeField]
        private bool _requireTool;
        [SerializeField]
        private ItemCategorySO _toolCategory;
        [SerializeField]
        private EquipmentSlotDefinitionSO _toolSlot;
        [SerializeField]
        private ExtractionToolTiersConfigSO _toolTiersConfig;
        [SerializeField]
        private ToolData.Tier _requiredTier;
        [SerializeField]
        private bool _isRegenerable = true;
        [SerializeField]
        private TimeReference _regenerationTime;
        [SerializeField]
        private bool _alwaysEnableChildObject;
        [SerializeField]
        private bool _showNextStages;
        [SerializeField]
        private ExtractionStageData[] _stages;
        [SerializeField]
        private GameObject _extractionVfx;
        [SerializeField]
        private Vector3 _spawnLocalOffset = Vector3.zero;
        [SerializeField]
        private SpawnType _vfxSpawnType;
        [SerializeField]
        private float _vfxTimer = 2f;
        [SerializeField]
        private Switch _depositSwitch;

        public ExtractionTypeSO Type => _type;
        /// <summary>
        /// Returns null whenever _requireTool is false, so callers can test the result for null
        /// instead of reading the flag themselves.
        /// </summary>
        public ItemCategorySO ToolCategory
        {
            get
            {
                if (!_requireTool)
                    return null;

                return _toolCategory;
            }
        }
        public EquipmentSlotDefinitionSO ToolSlot
        {
            get
            {
                if (!_requireTool)
                    return null;

                return _toolSlot;
            }
        }
        public ExtractionToolTiersConfigSO ToolTiersConfig
        {
            get
            {
                if (!_requireTool)
                    return null;

                return _toolTiersConfig;
            }
        }
        /// <summary>
        /// Without a tool requirement this falls back to the first entry of Enum.GetValues, which
        /// lists members ordered by underlying value, so the serialized _requiredTier is ignored.
        /// </summary>
        public ToolData.Tier RequiredTier
        {
            get
            {
                if (!_requireTool)
                    return (ToolData.Tier)Enum.GetValues(typeof(ToolData.Tier)).GetValue(0);

                return _requiredTier;
            }
        }
        public Sprite ResourceImage => _resourceImage;
        public bool IsRegenerable => _isRegenerable;
        /// <summary>
        /// Forwards the TimeReference's TotalMinutes as a ulong, with no conversion done here.
        /// </summary>
        public ulong RegenerationTime => _regenerationTime.TotalMinutes;
        public bool ShowNextStages => _showNextStages;
        public bool AlwaysEnableChildObject => _alwaysEnableChildObject;
        public ExtractionStageData[] Stages => _stages;
        public GameObject ExtractionVfx
        {
            get
            {
                if (!HasVfx)
                    return null;

                return _extractionVfx;
            }
        }
        public SpawnType VfxSpawnType => _vfxSpawnType;
        public Vector3 SpawnLocalOffset => _spawnLocalOffset;
        public float VfxTimer => _vfxTimer;
        public Switch DepositSwitch => _depositSwitch;
        /// <summary>
        /// Turns underscores into spaces, then strips "Scheme" and "Definition" without trimming.
        /// For example, "Copper_Ore" becomes "Copper Ore", while "Rock_Scheme" becomes "Rock " with
        /// the trailing space kept.
        /// </summary>
        public override string ElementName { get => name.Replace("_", " ").Replace("Scheme", string.Empty).Replace("Definition", string.Empty); }

        private bool HasVfx => _extractionVfx != null;
        private bool HasTool => _toolCategory != null;

        [System.Serializable]
        public class ExtractionStageData
        {
            /// <summary>
            /// Min(1) constrains the Inspector value, keeping each stage's durability at one or
            /// more there.
            /// </summary>
            [SerializeField, Min(1)]
            private int _maxDurability;
            [SerializeField]
            private LootData[] _extractionLoot;

            public int MaxDurability => _maxDurability;
            public LootData[] ExtractionLoot => _extractionLoot;
        }
    }
}
