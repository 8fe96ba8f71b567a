using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.UI.Data;
using ElleLia.VF.Interaction.Logic;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Interaction.Presentation
{
    /// <summary>
    /// Runs every interaction subcontroller of the game on its panel and shows the panel of the
    /// one whose definition the player's target has.
    /// </summary>
    public class InteractionPromptSceneManager : LogicManager<ISceneContainer>, IInteractionPromptSceneManager, ITickable
    {
        private readonly List<IInteractionSubcontroller> _subcontrollers;
        private Dictionary<uint, UiElement> _panels;
        private IInteractionPlayerManager _player;
        private IInteractionSubcontroller _shown;
        private IInteractableObjectManager _target;
        private RaycastHit _hit;

        public InteractionPromptSceneManager(ISceneContainer p_container) : base(p_container)
        {
            _subcontrollers = typeof(IInteractionSubcontroller).Assembly.GetTypes()
                .Where(p_type => typeof(IInteractionSubcontroller).IsAssignableFrom(p_type) && !p_type.IsAbstract)
                .Select(p_type => (IInteractionSubcontroller)Activator.CreateInstance(p_type))
                .ToList();
        }

        public UiElement ShownPanel { get; private set; }

        public void InitializeElement()
        {
            Tick();
        }

        // The subcontrollers read the player's managers, so the panels are set up once the player exists.
        public void Tick()
        {
            if (_player != null || Container.Project.Player == null)
                return;
            _player = Container.Project.Player.GetElement<IInteractionPlayerManager>(true);
            _panels = InteractionPromptPanels.Build(new GameObject("Interaction Prompts").transform);
            // Panels are still active here: the collect prompt gathers its slots' active images.
            foreach (var subcontroller in _subcontrollers)
                subcontroller.Initialize(_panels[subcontroller.InteractionUIPanelIndex], Container);
            foreach (var panel in _panels.Values)
                panel.gameObject.SetActive(false);
            _player.OnTargetChanged += TargetChangedHandler;
        }

        private void TargetChangedHandler(IInteractableObjectManager p_target, RaycastHit p_hit)
        {
            if (_shown != null)
            {
                _target.OnInteractableUpdate -= InteractableUpdateHandler;
                _shown.Disable();
                ShownPanel.gameObject.SetActive(false);
            }
            _target = p_target;
            _hit = p_hit;
            _shown = _subcontrollers.FirstOrDefault(p_subcontroller =>
                p_target != null && p_target.InteractionDefinition.ElementID == p_subcontroller.InteractionDefinitionID);
            ShownPanel = _shown == null ? null : _panels[_shown.InteractionUIPanelIndex];
            if (_shown == null)
                return;
            ShownPanel.gameObject.SetActive(true);
            _shown.Setup(p_target, p_hit);
            _target.OnInteractableUpdate += InteractableUpdateHandler;
        }

        // A strike changes the target's durability or stage: the panel is filled again.
        private void InteractableUpdateHandler()
        {
            _shown.Setup(_target, _hit);
        }
    }
}
