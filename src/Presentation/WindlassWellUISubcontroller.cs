/*
 * Shows the windlass well's use prompt on the shared panel 0: the target's name, the key bound to
 * the Use definition's input and that definition's first action text. Initialize must run first to
 * cache the definition, the scene manager and three named text references. Setup then only writes
 * text, and Disable has nothing to release.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.UI.Data;
using ElleLia.VF.Interaction;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Interaction.Presentation;
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Extraction.Presentation
{
    public class WindlassWellUISubcontroller : IInteractionSubcontroller
    {
        public uint InteractionUIPanelIndex => 0;
        public uint InteractionDefinitionID => (uint)WindlassWellInteractions.Use;

        private IInteractionSceneManager _interactionSceneManager;
        private InteractionDefinitionSO _interactionDefinition;
        private TextMeshProUGUI _lootableName;
        private TextMeshProUGUI _inputText;
        private TextMeshProUGUI _lootAction;

        public void Initialize(UiElement p_uiElement, ISceneContainer p_container)
        {
            InteractionsDatabaseSO interactionsDatabase =
                p_container.Project.Databases.GetElement<InteractionsDatabaseSO>();
            _interactionDefinition =
                interactionsDatabase.GetElementByID(InteractionDefinitionID);
            _interactionSceneManager =
                p_container.GetElement<IInteractionSceneManager>();
            
            // These reference names match the ones the pickable prompt looks up, since both draw
            // on panel 0.
            _lootableName = p_uiElement.GetReference<TextMeshProUGUI>("Object Name");
            _inputText = p_uiElement.GetReference<TextMeshProUGUI>("Input Text");
            _lootAction = p_uiElement.GetReference<TextMeshProUGUI>("Action Text");
        }

        /// <summary>
        /// The raycast hit is ignored; only the interactable's name varies per target, while the
        /// key and action text come from the definition.
        /// </summary>
        public void Setup(IInteractableObjectManager p_interactable, RaycastHit p_raycastHit)
        {
            _lootableName.text = p_interactable.InteractableName;
            _inputText.text = _interactionSceneManager.GetInputBindingString(_interactionDefinition.Input);
            _lootAction.text = _interactionDefinition.GetInteractionText(0);
        }

        public void Disable()
        {
            
        }
    }
}
