/*
 * Chooses the player's target and turns fired inputs into interactions. The constructor subscribes
 * a handler to the input controller of every input in every interactions database. Tick, run each
 * frame by InteractionPlayerInstaller, raycasts along the view, falls back to the nearest pickable
 * and raises OnTargetChanged only when the target changes. A running interaction blocks new ones
 * until it finishes.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Detection.Logic;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Interaction.Data;
using UnityEngine;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// The player's instigator: targets the interactable in front of its view each frame, else the
    /// nearest pickable within reach ahead of the player, and starts one interaction at a time
    /// when an input of the target's definition fires.
    /// </summary>
    public class InteractionPlayerManager : LogicManager<IObjectContainer>, IInteractionPlayerManager
    {
        // Deposits move to this layer when they cannot be interacted with.
        private const int InactiveLayer = 29;

        public event Action<IInteractableObjectManager, RaycastHit> OnStartInteraction;
        public event Action<IInteractableObjectManager, RaycastHit> OnTargetChanged;

        private readonly IInteractionSceneManager _sceneManager;
        private readonly IDetectionSceneManager _detection;
        private readonly Transform _view;
        private IInteractableObjectManager _target;
        private RaycastHit _hit;
        private Interaction _interaction;

        public InteractionPlayerManager(IObjectContainer p_container) : base(p_container)
        {
            _sceneManager = p_container.Scene.GetElement<IInteractionSceneManager>(true);
            _detection = p_container.Scene.GetElement<IDetectionSceneManager>(true);
            // Defaults to the object's own transform; a direct child named View replaces it, and
            // the last such child wins.
            _view = p_container.GameObject.transform;
            foreach (Transform child in p_container.GameObject.transform)
            {
                if (child.name == "View")
                    _view = child;
            }

            foreach (var database in p_container.Scene.Project.Databases.GetDatabasesOfType<InteractionsDatabaseSO>())
            {
                foreach (var definition in database.Elements)
                {
                    for (int index = 0; index < definition.Inputs.Length; index++)
                    {
                        var input = definition.Inputs[index];
                        // A copy per iteration, because the for variable is shared by all closures
                        // and would read Inputs.Length once the loop ends.
                        int commandIndex = index;
                        // An input shared by several definitions gets one handler per definition
                        // here.
                        _sceneManager.GetInputController(input).OnFired += () => InputFiredHandler(definition, commandIndex, input.IsHold);
                    }
                }
            }
        }

        public int CommandIndex { get; private set; }
        public bool IsHolding { get; private set; }
        public bool FromAnimationEvent => false;

        public void Tick()
        {
            IInteractableObjectManager target = null;
            // Clears bit 29 of the default mask, so the ray passes through colliders on the
            // inactive layer.
            int layerMask = Physics.DefaultRaycastLayers & ~(1 << InactiveLayer);
            if (Physics.Raycast(_view.position, _view.forward, out _hit, _sceneManager.Config.ReachDistance, layerMask))
            {
                // Walks up from the hit collider until an ancestor's installer container yields an
                // interactable.
                for (var transform = _hit.collider.transform; transform != null && target == null; transform = transform.parent)
                {
                    var installer = transform.GetComponent<ObjectInstaller>();
                    if (installer != null)
                        target = installer.ObjectContainer.GetElement<IInteractableObjectManager>();
                }
                // A hit that cannot be selected counts as no hit, so the pickable fallback still
                // runs.
                if (target != null && !target.CanBeSelected)
                    target = null;
            }
            if (target == null)
                target = FindNearestPickable();

            if (target == _target)
                return;

            _target = target;
            OnTargetChanged?.Invoke(target, _hit);
        }

        private IInteractableObjectManager FindNearestPickable()
        {
            IInteractableObjectManager nearest = null;
            var player = Container.GameObject.transform;
            var nearestDistance = _sceneManager.Config.ReachDistance;
            foreach (var pickable in _detection.GetDetectableElements<IPickableObjectManager>())
            {
                var offset = pickable.DetectableTransform.position - player.position;
                // The best distance starts at reach, and only pickables ahead of the player's
                // forward, not the view's, count. For example, with reach 3 and pickables 1.8 and
                // 2.5 ahead, the 1.8 one wins; one 1 behind is skipped.
                if (pickable.CanBeSelected && Vector3.Dot(offset, player.forward) > 0f && offset.magnitude <= nearestDistance)
                {
                    nearest = pickable;
                    nearestDistance = offset.magnitude;
                }
            }

            return nearest;
        }

        private void InputFiredHandler(InteractionDefinitionSO p_definition, int p_commandIndex, bool p_isHold)
        {
            if (_interaction != null || _target == null || _target.InteractionDefinition != p_definition)
                return;

            // Set before TryCreateInteraction so an interactable that reads them from the
            // instigator sees this input; they stay set when creation fails.
            CommandIndex = p_commandIndex;
            IsHolding = p_isHold;
            if (!_target.TryCreateInteraction(this, _hit, out var interaction))
                return;

            _interaction = interaction;
            // Subscribed before StartInteraction, so a finish raised during the start still clears
            // _interaction.
            _interaction.OnFinishInteraction += FinishInteractionHandler;
            _target.AssignToInteraction();
            OnStartInteraction?.Invoke(_target, _hit);
            interaction.StartInteraction();
        }

        private void FinishInteractionHandler()
        {
            // Unsubscribes from the finished interaction, then frees the slot so the next fired
            // input can start one.
            _interaction.OnFinishInteraction -= FinishInteractionHandler;
            _interaction = null;
        }
    }
}
