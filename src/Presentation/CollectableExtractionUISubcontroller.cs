/*
 * Drives panel 3, the prompt for collectable extraction targets. It shows the target's name, the
 * hold key and two action texts, a row of loot slots taken from the last extraction stage, and a
 * fill image that tracks hold progress. Initialize caches references, builds one slot record per
 * child of the Collect_Items group and subscribes to the hold controller of the definition's
 * second input. Setup fills the panel for one target and arms the fill; Disable disarms it. The
 * fill only advances while the panel is set up and the player holds a tool or carries a large
 * resource.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.UI.Data;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Interaction;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Interaction.Presentation;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.LargeResources.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Extraction.Presentation
{
    public class CollectableExtractionUISubcontroller : IInteractionSubcontroller
    {
        public virtual uint InteractionUIPanelIndex => 3;
        public virtual uint InteractionDefinitionID => (uint)VegetationInteractions.Collectable;

        private IInteractionSceneManager _interactionSceneManager;
        private IEquipmentPlayerManager _playerEq;
        private bool _isSetUp;
        private InteractionDefinitionSO _interactionDefinition;

        private HorizontalLayoutGroup _collectGroup;
        private TextMeshProUGUI _keybindingText;
        private TextMeshProUGUI _interactionText;
        private TextMeshProUGUI _inputTextFirstPart;
        private TextMeshProUGUI _inputTextSecondPart;
        private CollectItemUIData[] _collectItemUIDatas;
        private Image _fillImage;

        private IExtractionInteractableManager _currentInteractable;

        /// <summary>
        /// One loot slot: the child object toggled per target, the icon image beneath it and its
        /// amount label.
        /// </summary>
        private struct CollectItemUIData
        {
            public GameObject Parent;
            public Image Image;
            public TextMeshProUGUI Amount;
        }

        public virtual void Initialize(UiElement p_uiElement, ISceneContainer p_container)
        {
            _playerEq = p_container.Project.Player.GetElement<IEquipmentPlayerManager>();
            InteractionsDatabaseSO interactionsDatabase =
                p_container.Project.Databases.GetElement<InteractionsDatabaseSO>();
            _interactionDefinition =
                interactionsDatabase.GetElementByID(InteractionDefinitionID);
            _interactionSceneManager =
                p_container.GetElement<IInteractionSceneManager>();
            
            _interactionText = p_uiElement.GetReference<TextMeshProUGUI>("Object_Name");
            _keybindingText = p_uiElement.GetReference<TextMeshProUGUI>("Interaction_Keybind");
            _inputTextFirstPart = p_uiElement.GetReference<TextMeshProUGUI>("Interaction_First_Part");
            _inputTextSecondPart = p_uiElement.GetReference<TextMeshProUGUI>("Interaction_Second_Part");
            _fillImage = p_uiElement.GetReference<Image>("Interaction_Fill");
            _collectGroup = p_uiElement.GetReference<HorizontalLayoutGroup>("Collect_Items");

            // The slot count is fixed here by the group's child count; Setup can show at most that
            // many loot entries and hides the rest.
            Image[] collectitemList = new Image[_collectGroup.transform.childCount];
            _collectItemUIDatas = new CollectItemUIData[collectitemList.Length];
            int aForeachCounter = 0;
            foreach (Transform child in _collectGroup.transform)
            {
                collectitemList[aForeachCounter] = child.GetComponent<Image>();
                // GetComponentsInChildren includes the slot's own Image at index 0, so index 1 is
                // the first Image beneath it, which serves as the icon. Each slot therefore needs
                // a child Image, and its icon starts hidden.
                _collectItemUIDatas[aForeachCounter] = new CollectItemUIData()
                {
                    Parent = collectitemList[aForeachCounter].gameObject,
                    Image = collectitemList[aForeachCounter].gameObject.GetComponentsInChildren<Image>()[1],
                    Amount = collectitemList[aForeachCounter].GetComponentInChildren<TextMeshProUGUI>()
                };
                _collectItemUIDatas[aForeachCounter].Image.gameObject.SetActive(false);
                aForeachCounter++;
            }
            
            // The cast throws if the controller for Inputs[1] is not a HoldInputController, so the
            // definition must list a hold input second.
            HoldInputController holdController =
                (HoldInputController)_interactionSceneManager.GetInputController(_interactionDefinition.Inputs[1]);
            holdController.OnHoldProgress += HoldProgressHandler;
        }

        public virtual void Setup(IInteractableObjectManager p_interactable, RaycastHit p_raycastHit)
        {
            // A target that is not an extraction interactable leaves the panel untouched,
            // including its previous text, loot slots and _isSetUp.
            if (p_interactable is not IExtractionInteractableManager extractionManager) return;
            _currentInteractable = extractionManager;
            _interactionText.text = _currentInteractable.InteractableName;
            _keybindingText.text = _interactionSceneManager.GetInputBindingString(_interactionDefinition.Input);
            _inputTextFirstPart.text = _interactionDefinition.GetInteractionText(2);
            _inputTextSecondPart.text = _interactionDefinition.GetInteractionText(1);
            _fillImage.fillAmount = 0;
            // Disable unsubscribes the fill; each Setup subscribes it again, once.
            var holdController = (HoldInputController)_interactionSceneManager.GetInputController(_interactionDefinition.Inputs[1]);
            holdController.OnHoldProgress -= HoldProgressHandler;
            holdController.OnHoldProgress += HoldProgressHandler;
            _isSetUp = true;
            // Only the final stage's loot is shown; if there are more loot entries than slots, the
            // loop shows the first ones only.
            var runtimeConfig =
                extractionManager.Config.Stages.LastOrDefault().ExtractionLoot;
            int runtimeLenght = runtimeConfig.Length;
            for (int i = 0; i < _collectItemUIDatas.Length; i++)
            {
                if (i < runtimeLenght)
                {
                    _collectItemUIDatas[i].Parent.SetActive(true);
                    // Equal bounds print one number and different bounds print a range: min 1 and
                    // max 3 give 1-3, while min 2 and max 2 give 2.
                    _collectItemUIDatas[i].Amount.text = !Mathf.Approximately(runtimeConfig[i].GetMinLootAmount(),
                        runtimeConfig[i].GetMaxLootAmount())
                        ? $"{runtimeConfig[i].GetMinLootAmount()}-{runtimeConfig[i].GetMaxLootAmount()}"
                        : $"{runtimeConfig[i].GetMaxLootAmount()}";
                    _collectItemUIDatas[i].Image.gameObject.SetActive(true);
                    _collectItemUIDatas[i].Image.sprite = runtimeConfig[i].Item.ItemReference.ItemScheme.Data.Icon;
                }
                else
                {
                    // Slots past the loot count are hidden, so a target with two loot entries and
                    // four slots shows two.
                    _collectItemUIDatas[i].Parent.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the fill handler, so a hidden prompt no longer tracks the hold until the
        /// next Setup.
        /// </summary>
        public void Disable()
        {
            HoldInputController holdController =
                (HoldInputController)_interactionSceneManager.GetInputController(_interactionDefinition.Inputs[1]);
            holdController.OnHoldProgress -= HoldProgressHandler;
            _currentInteractable = null;
            _isSetUp = false;
        }

        private void HoldProgressHandler(float p_progress)
        {
            // Resetting first means every early return leaves the bar empty rather than at the
            // last progress value.
            _fillImage.fillAmount = 0;
            if (!_isSetUp) return;
            // Without a tool in hand or a carried large resource, the hold still reports progress,
            // but the bar stays at zero.
            if (_playerEq.GetItemInHand<ToolItem>() == null && !IsCarryingLargeResource()) return;
            _fillImage.fillAmount = p_progress;
        }

        private bool IsCarryingLargeResource()
        {
            // Reads the carrying flag from the large resource manager held in the player's
            // equipment container.
            return _playerEq.Container.GetElement<ILargeResourceObjectManager>().IsCarrying;
        }
    }
}
