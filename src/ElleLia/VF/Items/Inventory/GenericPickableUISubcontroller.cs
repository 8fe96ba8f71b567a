/*
 * Fills the shared interaction prompt panel (index 0) with a pickable's name, the key bound to the
 * pickable interaction and its first action text. Initialize resolves the interaction definition
 * from the project's interactions database and looks up three text references on the panel by
 * name. Setup must run after Initialize, once per targeted object, and only reads those cached
 * references. Nothing is subscribed, so Disable has nothing to undo.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.UI.Data;
using ElleLia.VF.Interaction;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Interaction.Presentation;
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory
{
    // Controls the in-game UI element that is active when looking at any
    // valid pickable.
    public class GenericPickableUISubcontroller : IInteractionSubcontroller
    {
        public uint InteractionUIPanelIndex => 0;
        public uint InteractionDefinitionID => (uint)VegetationInteractions.Pickable;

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
            
            _lootableName = p_uiElement.GetReference<TextMeshProUGUI>("Object Name");
            _inputText = p_uiElement.GetReference<TextMeshProUGUI>("Input Text");
            _lootAction = p_uiElement.GetReference<TextMeshProUGUI>("Action Text");
        }

        public void Setup(IInteractableObjectManager p_interactable, RaycastHit p_raycastHit)
        {
            // The raycast hit is unused here; only the interactable's name changes per target,
            // while the key and action text come from the definition.
            _lootableName.text = p_interactable.InteractableName;
            _inputText.text = _interactionSceneManager.GetInputBindingString(_interactionDefinition.Input);
            _lootAction.text = _interactionDefinition.GetInteractionText(0);
        }

        public void Disable()
        {
            
        }
    }
}
