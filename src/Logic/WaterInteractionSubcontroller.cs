/*
 * Fills the prompt panel for a water source with two hold actions, drinking and filling a
 * waterskin, and ties each fill bar to its hold progress. Initialize must run first: it resolves
 * the interaction definition, the named panel widgets and both hold controllers. Setup then runs
 * per target to write the labels, enable or dim the filling row and subscribe the progress
 * handlers. Disable removes both handlers.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.UI.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Interaction.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace ElleLia.VF.Extraction.Logic
{
    public class WaterInteractionSubcontroller : IInteractionSubcontroller
    {
        public uint InteractionUIPanelIndex => 5;
        public uint InteractionDefinitionID => 458780;
        
        // UI References
        private InteractionDefinitionSO _interactionDefinition;
        private TextMeshProUGUI _labelText;
        
        private RectTransform _baseTransform;

        /// <summary>
        /// Controller for the definition's first input; its progress drives the drinking fill
        /// image.
        /// </summary>
        private HoldInputController _hodlPositiveInputController;
        /// <summary>
        /// Controller for the definition's second input; its progress drives the filling fill image
        /// only while filling is allowed.
        /// </summary>
        private HoldInputController _holdNegativeInputController;

        private TextMeshProUGUI _drinkingKeyText;
        private TextMeshProUGUI _drinkingText;
        private Image _drinkingFillImage;
        
        private TextMeshProUGUI _fillingKeyText;
        private TextMeshProUGUI _fillingText;
        private TextMeshProUGUI _fillingDisabledText;
        private Image _fillingFillImage;
        private LayoutGroup _fillingInputGruop;
        /// <summary>
        /// Its alpha dims the whole filling row to 0.25 when the waterskin cannot be filled.
        /// </summary>
        private CanvasGroup _fillingCanvasGroup;

        /// <summary>
        /// Widgets are fetched by the reference names given here, so these strings must match the
        /// names registered on the panel's UiElement.
        /// </summary>
        public void Initialize(UiElement p_uiElement, ISceneContainer p_container)
        {
            _interactionDefinition = p_container.Project.Databases.GetDatabaseElement<InteractionDefinitionSO>(InteractionDefinitionID, true);
            _baseTransform = p_uiElement.Transform;
            _labelText = p_uiElement.GetReference<TextMeshProUGUI>("Header");
            
            _drinkingKeyText = p_uiElement.GetReference<TextMeshProUGUI>("Positive_Label");
            _drinkingText = p_uiElement.GetReference<TextMeshProUGUI>("Positive_Text");
            _drinkingFillImage = p_uiElement.GetReference<Image>("Positive_Fill");
            
            _fillingInputGruop = p_uiElement.GetReference<LayoutGroup>("Negative_Input_Group");
            _fillingKeyText = p_uiElement.GetReference<TextMeshProUGUI>("Negative_Label");
            _fillingText = p_uiElement.GetReference<TextMeshProUGUI>("Negative_Text");
            _fillingFillImage = p_uiElement.GetReference<Image>("Negative_Fill");
            _fillingCanvasGroup = p_uiElement.GetReference<CanvasGroup>("Negative_Canvas_Group");
            _fillingDisabledText = p_uiElement.GetReference<TextMeshProUGUI>("Negative_Disabled_Text");

            IInteractionSceneManager playerManager = p_container.GetElement<IInteractionSceneManager>(true);
            
            // Input index 0 is drinking and index 1 is filling; both must resolve to
            // HoldInputController, or the explicit cast throws InvalidCastException.
            _hodlPositiveInputController = (HoldInputController)playerManager.GetInputController(_interactionDefinition.Inputs[0]);
            _holdNegativeInputController = (HoldInputController)playerManager.GetInputController(_interactionDefinition.Inputs[1]);
        }
        
        public void Setup(IInteractableObjectManager p_interactable, RaycastHit p_raycastHit)
        {
            // Targets other than a WaterCollectableInteractableManager leave the panel untouched.
            if (p_interactable is not WaterCollectableInteractableManager manager)
            {
                return;
            }
            
            _labelText.text = manager.InteractableName;
            
            // Shows the action's current binding without interaction modifiers in the display
            // string.
            _drinkingKeyText.text = _hodlPositiveInputController.Action.GetBindingDisplayString(InputBinding.DisplayStringOptions.DontIncludeInteractions);
            _drinkingText.text = _interactionDefinition.GetInteractionText(0);
            _drinkingFillImage.fillAmount = 0;
            
            // Removing before adding keeps a single subscription when Setup runs again for another
            // target; removing a handler that is not subscribed does nothing.
            _hodlPositiveInputController.OnHoldProgress -= UpdatePositiveHoldProgress;
            _hodlPositiveInputController.OnHoldProgress += UpdatePositiveHoldProgress;
            
            _fillingKeyText.text = _holdNegativeInputController.Action.GetBindingDisplayString(InputBinding.DisplayStringOptions.DontIncludeInteractions);
            _fillingText.text = _interactionDefinition.GetInteractionText(1);
            _fillingDisabledText.text = _interactionDefinition.GetInteractionText(1);
            // CanFillWaterskin decides which of the two same-text labels is visible and whether
            // the row is at full or quarter opacity.
            _fillingText.gameObject.SetActive(manager.CanFillWaterskin);
            _fillingDisabledText.gameObject.SetActive(!manager.CanFillWaterskin);
            _fillingCanvasGroup.alpha = manager.CanFillWaterskin ? 1f : 0.25f;
            
            // Rebuilds the layout now, so the toggled labels are measured in this frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(_baseTransform);
            // The filling handler is always removed but only added back when filling is allowed,
            // so a disabled row's bar stays still.
            _holdNegativeInputController.OnHoldProgress -= UpdateNegativeHoldProgress;
            if (manager.CanFillWaterskin)
            {
                _holdNegativeInputController.OnHoldProgress += UpdateNegativeHoldProgress;
            }
            
            // Immediately display current progress to get rid of delay after applying the setup
            _drinkingFillImage.fillAmount = _hodlPositiveInputController.CurrentHoldProgress;
            // A disabled row shows an empty bar even if its hold controller already reports
            // progress.
            _fillingFillImage.fillAmount = manager.CanFillWaterskin
                ? _holdNegativeInputController.CurrentHoldProgress
                : 0f;
        }

        /// <summary>
        /// Removing handlers that were never added has no effect, so this can follow any Setup
        /// outcome.
        /// </summary>
        public void Disable()
        {
            _hodlPositiveInputController.OnHoldProgress -= UpdatePositiveHoldProgress;
            _holdNegativeInputController.OnHoldProgress -= UpdateNegativeHoldProgress;
        }

        private void UpdatePositiveHoldProgress(float p_progress)
        {
            _drinkingFillImage.fillAmount = p_progress;
        }
        
        private void UpdateNegativeHoldProgress(float p_progress)
        {
            _fillingFillImage.fillAmount = p_progress;
        }
    }
}
