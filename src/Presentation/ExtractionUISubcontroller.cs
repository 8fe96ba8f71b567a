/*
 * Base for the panel-2 prompts of staged extraction targets; subclasses supply only the
 * interaction definition ID. Initialize caches the databases, the player's equipment manager, the
 * definition and the panel references. Setup rebuilds one runtime fill element per extraction
 * stage and fills them from the target's stage and durability. It also subscribes to equip and
 * unequip events, so the bottom row can switch between a tool requirement and the input key while
 * the prompt is open. Disable drops those subscriptions and the target.
 */
using System.Collections.Generic;
using ElleLia.Core.UI.Data;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Interaction.Presentation;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ISceneContainer = ElleLia.Core.Architecture.Data.ISceneContainer;

namespace ElleLia.VF.Extraction.Presentation
{
    public abstract class ExtractionUISubcontroller: IInteractionSubcontroller
    {
        public virtual uint InteractionUIPanelIndex => 2;
        public abstract uint InteractionDefinitionID { get; }
      
        private ItemsDatabaseSO _itemsDatabase;
        private IExtractionSceneManager _extractionManager;
        private IInteractionSceneManager _interactionManager;
        private InteractionDefinitionSO _interactionDefinition;

        private TextMeshProUGUI _objectName;
        private Image _resourceIcon;
        private TextMeshProUGUI _inputKeybind;
        private TextMeshProUGUI _toolName;
        private Image _interactionToolRequirementIcon;
        private HorizontalLayoutGroup _requirementsGroup;
        private HorizontalLayoutGroup _interactionGroup;

        private IEquipmentObjectManager _playerEqManager;

        private ExtractionInteractableManager _manager;
        private UiElement _container;

        public void Initialize(UiElement p_uiElement, ISceneContainer p_container)
        {
            _container = p_uiElement;
            // Takes the first registered items database, and the tool-name lookup scans only that
            // one; an empty list makes this index throw.
            _itemsDatabase = p_container.Project.Databases.GetDatabasesOfType<ItemsDatabaseSO>()[0];
            _playerEqManager = p_container.Project.Player.GetElement<IEquipmentObjectManager>();
            _interactionManager = p_container.GetElement<IInteractionSceneManager>();

            InteractionsDatabaseSO interactionsDatabase =
                p_container.Project.Databases.GetElement<InteractionsDatabaseSO>();
            _interactionDefinition =
                interactionsDatabase.GetElementByID(InteractionDefinitionID);
            _extractionManager = p_container.GetElement<IExtractionSceneManager>();

            _objectName = p_uiElement.GetReference<TextMeshProUGUI>("Object Name");
            _toolName = p_uiElement.GetReference<TextMeshProUGUI>("Tool Name");
            _requirementsGroup = p_uiElement.GetReference<HorizontalLayoutGroup>("Requirements");
            _interactionGroup = p_uiElement.GetReference<HorizontalLayoutGroup>("Interaction");
            _resourceIcon = p_uiElement.GetReference<Image>("Resource Icon");
            _inputKeybind = p_uiElement.GetReference<TextMeshProUGUI>("Input");
            _interactionToolRequirementIcon = p_uiElement.GetReference<Image>("Required_Tool");
        }

        private List<Image> _fills = new();

        public void Setup(IInteractableObjectManager p_interactable, RaycastHit p_raycastHit)
        {
            if (p_interactable is not ExtractionInteractableManager manager)
                return;
            _manager = manager;
            // Removing before adding keeps exactly one subscription of each handler when Setup
            // runs again for a new target without Disable in between.
            _playerEqManager.OnEquipped -= EquippedToolHandler;
            _playerEqManager.OnEquipped += EquippedToolHandler;
            _playerEqManager.OnUnequipped -= UnequippedToolHandler;
            _playerEqManager.OnUnequipped += UnequippedToolHandler;

            // Clears the previous target's stage elements so the number of fills always equals
            // this target's stage count.
            _container.DestroyAllRuntimeElements();
            int extractionStages = _manager.Config.Stages.Length;
            _fills = new List<Image>();
            for (int i = 0; i < extractionStages; i++)
            {
                // Child 1 of each runtime element holds the fill Image for that stage.
                _fills.Add(_container.AddRuntimeElement().GetChild(1).GetComponent<Image>());
            }

            var percentage = 100.0f;
            // The current stage maps to index Stages.Length-1-CurrentStage. With 3 stages and
            // CurrentStage 0, the active fill is index 2 and indices 0 and 1 are full; with
            // CurrentStage 2, it is index 0 and indices 1 and 2 are empty.
            int activeIndex = _manager.Config.Stages.Length - 1 - _manager.Data.CurrentStage;
            for (int i = _fills.Count - 1; i >= 0; i--)
            {
                if (i < activeIndex)
                {
                    _fills[i].fillAmount = 1;
                }
                else if (i == activeIndex)
                {
                    // Durability ratio as a float, capped at 1: 30 of 60 gives 0.5, and a current
                    // value above the maximum still draws a full bar.
                    float aPercentage = (1f * _manager.Data.CurrentDurability / (1.0f * _manager.Data.MaxDurability));
                    percentage = aPercentage;
                    percentage = Mathf.Min(percentage, 1f);
                    _fills[i].fillAmount = percentage;
                }
                else if (i > activeIndex)
                {
                    _fills[i].fillAmount = 0;
                }
            }
            
            _objectName.text = p_interactable.InteractableName ?? "";
            _resourceIcon.sprite = _manager.Config.ResourceImage;
            RefreshRequirementBar();
        }

        public void Disable()
        {
            _playerEqManager.OnEquipped -= EquippedToolHandler;
            _playerEqManager.OnUnequipped -= UnequippedToolHandler;
            _manager = null;
        }

        /// <summary>
        /// Both equip and unequip re-run the requirement check, so the bottom row updates while the
        /// prompt stays open.
        /// </summary>
        private void EquippedToolHandler(EquipmentSlot p_slot)
        {
            RefreshRequirementBar();
        }
        private void UnequippedToolHandler(EquipmentSlot p_slot, Item p_item)
        {
            RefreshRequirementBar();
        }

        /// <summary>
        /// Shows the requirement row when the config names a tool category and the player's
        /// equipment fails the target's tool check. Otherwise it shows the input row with the key
        /// for Inputs[0], which is always the case when ToolCategory is null.
        /// </summary>
        private void RefreshRequirementBar()
        {
            if (_manager.Config.ToolCategory != null &&
                !_manager.CheckInstigatorTool(_playerEqManager, out ToolItem _))
            {
                _requirementsGroup.gameObject.SetActive(true);
                _interactionGroup.gameObject.SetActive(false);
                _toolName.SetText(GetRequiredToolTierName(_manager.Config));
                _interactionToolRequirementIcon.sprite = _manager.Config.ToolCategory.Icon;
                // Recomputes the horizontal layout right away so the row fits the new tool name.
                _requirementsGroup.SetLayoutHorizontal();
            }
            else
            {
                _requirementsGroup.gameObject.SetActive(false);
                _interactionGroup.gameObject.SetActive(true);
                string inputBindingString =
                    _interactionManager.GetInputBindingString(_interactionDefinition.Inputs[0]);
                _inputKeybind.text = inputBindingString;
                _interactionGroup.SetLayoutHorizontal();
            }
        }

        /// <summary>
        /// Returns the name of the first tool scheme in the items database whose tier and category
        /// both match the config; if none matches, it logs an error and falls back to the
        /// category's own name.
        /// </summary>
        private string GetRequiredToolTierName(ExtractionGroupConfigSO p_extractionGroupConfig)
        {
            int toolsDatabaseCount = _itemsDatabase.Elements.Length;

            for (var i = 0; i < toolsDatabaseCount; i++)
            {
                if (_itemsDatabase.Elements[i] is not ToolSchemeSO toolData) continue;

                bool tierCondition = toolData.ToolData.ToolTier == p_extractionGroupConfig.RequiredTier;
                bool categoryCondition =
                    toolData.ToolData.Category == p_extractionGroupConfig.ToolCategory;
                if (tierCondition && categoryCondition)
                {
                    return toolData.Data.Name;
                }
            }

            Debug.LogError("Failed to get matching tool in item database!" +
                           $"\nCategory: {p_extractionGroupConfig.ToolCategory.name}" +
                           $"\nTier: {p_extractionGroupConfig.RequiredTier}");
            return p_extractionGroupConfig.ToolCategory.Name;
        }
    }
}
