/*
 * Drives panel 5, the woodcutting stump prompt, which offers two inputs side by side: a positive
 * action bound to the definition's first input and a negative one bound to its second. Initialize
 * caches the definition, every named panel reference and both input controllers, so the definition
 * must list at least two inputs. Setup then writes the header, each action's text and key label,
 * and resets the negative row to its enabled look. Disable releases nothing because nothing is
 * subscribed.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.UI.Data;
using ElleLia.VF.Interaction;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Interaction.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace ElleLia.VF.Items.Inventory
{
    public class WoodcuttingStumpUISubcontroller : IInteractionSubcontroller
    {
        public uint InteractionUIPanelIndex => 5;
        public uint InteractionDefinitionID => (uint)VegetationInteractions.WoodcuttingStump;

        private IInteractionSceneManager _interactionSceneManager;
        private InteractionDefinitionSO _interactionDefinition;

        private InputController _positiveInputController;
        private InputController _negativeInputController;

        private TextMeshProUGUI _header;
        private LayoutGroup _positiveGroup;
        private TextMeshProUGUI _positiveLabel;
        private TextMeshProUGUI _positiveText;
        private CanvasGroup _negativeCanvasGroup;
        private LayoutGroup _negativeGroup;
        private TextMeshProUGUI _negativeLabel;
        private TextMeshProUGUI _negativeText;
        private TextMeshProUGUI _negativeDisabledText;

        public void Initialize(UiElement p_uiElement, ISceneContainer p_container)
        {
            InteractionsDatabaseSO interactionsDatabase =
                p_container.Project.Databases.GetElement<InteractionsDatabaseSO>();
            _interactionDefinition =
                interactionsDatabase.GetElementByID(InteractionDefinitionID);
            _interactionSceneManager =
                p_container.GetElement<IInteractionSceneManager>();
            
            _header = p_uiElement.GetReference<TextMeshProUGUI>("Header");
            _positiveGroup = p_uiElement.GetReference<LayoutGroup>("Positive_Input_Group");
            _positiveLabel = p_uiElement.GetReference<TextMeshProUGUI>("Positive_Label");
            _positiveText = p_uiElement.GetReference<TextMeshProUGUI>("Positive_Text");
            _negativeGroup = p_uiElement.GetReference<LayoutGroup>("Negative_Input_Group");
            _negativeLabel = p_uiElement.GetReference<TextMeshProUGUI>("Negative_Label");
            _negativeText = p_uiElement.GetReference<TextMeshProUGUI>("Negative_Text");
            _negativeDisabledText = p_uiElement.GetReference<TextMeshProUGUI>("Negative_Disabled_Text");
            _negativeCanvasGroup = p_uiElement.GetReference<CanvasGroup>("Negative_Canvas_Group");
            // The disabled-state text starts hidden, and Setup hides it again each time, so each
            // prompt opens with the normal negative text showing.
            p_uiElement.GetReference<TextMeshProUGUI>("Negative_Disabled_Text").gameObject.SetActive(false);

            _interactionSceneManager =
                p_container.GetElement<IInteractionSceneManager>();
            // Inputs[0] feeds the positive row and Inputs[1] the negative row; Setup uses the same
            // indices to pick text 0 and text 1.
            _positiveInputController =
                _interactionSceneManager.GetInputController(_interactionDefinition.Inputs[0]);
            _negativeInputController =
                _interactionSceneManager.GetInputController(_interactionDefinition.Inputs[1]);
        }

        /// <summary>
        /// Key labels are read from the controllers' actions on every Setup, so a rebound key shows
        /// up the next time a stump is targeted.
        /// </summary>
        public void Setup(IInteractableObjectManager p_interactable, RaycastHit p_raycastHit)
        {
            _header.text = p_interactable.InteractableName;
            _positiveText.text = _interactionDefinition.GetInteractionText(0);
            // DontIncludeInteractions keeps interaction names such as hold or tap out of the Input
            // System display string, so the label shows only the binding.
            _positiveLabel.text = _positiveInputController.Action.GetBindingDisplayString(
                InputBinding.DisplayStringOptions.DontIncludeInteractions);
            _negativeText.text = _interactionDefinition.GetInteractionText(1);
            _negativeLabel.text = _negativeInputController.Action.GetBindingDisplayString(
                InputBinding.DisplayStringOptions.DontIncludeInteractions);
            // These lines restore the fully enabled look every time (negative text shown, disabled
            // text hidden, full opacity, both rows active), whatever state an earlier target left
            // behind.
            _negativeText.gameObject.SetActive(true);
            _negativeDisabledText.gameObject.SetActive(false);
            _negativeCanvasGroup.alpha = 1.0f;
            _positiveGroup.gameObject.SetActive(true);
            _negativeGroup.gameObject.SetActive(true);
        }

        public void Disable()
        {
            
        }
    }
}
