/*
 * Creates one input controller per input of every definition in every interactions database, keyed
 * by the input object; hold inputs get a HoldInputController with their hold duration. Tick
 * advances every controller, and DisposeElement disposes them.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Input.Logic;
using ElleLia.VF.Interaction.Data;
using UnityEngine.InputSystem;
using Zenject;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// Holds one input controller for every input of the project's interaction definitions and
    /// advances the holds each frame.
    /// </summary>
    public class InteractionSceneManager : LogicManager<ISceneContainer>, IInteractionSceneManager, IDisposeElement, ITickable
    {
        /// <summary>
        /// Keyed by the input definition object itself, so lookups need the same instance that the
        /// databases hold.
        /// </summary>
        private readonly Dictionary<InteractionInputDefinition, InputController> _inputControllers =
            new Dictionary<InteractionInputDefinition, InputController>();

        public InteractionSceneManager(ISceneContainer p_container, InteractionSceneConfigSO p_config) : base(p_container)
        {
            Config = p_config;
            foreach (var database in p_container.Project.Databases.GetDatabasesOfType<InteractionsDatabaseSO>())
            {
                foreach (var definition in database.Elements)
                {
                    foreach (var input in definition.Inputs)
                    {
                        // Indexer assignment: an input listed under several definitions keeps only
                        // the controller created last.
                        _inputControllers[input] = input.IsHold
                            ? new HoldInputController(input.Action, input.HoldDuration)
                            : new InputController(input.Action);
                    }
                }
            }
        }

        public InteractionSceneConfigSO Config { get; }

        public InputController GetInputController(InteractionInputDefinition p_input)
        {
            // Throws KeyNotFoundException for an input that was in no database when the manager
            // was built.
            return _inputControllers[p_input];
        }

        public string GetInputBindingString(InteractionInputDefinition p_input)
        {
            // Returns the Input System's display text for the action's bindings, leaving out
            // interaction names such as hold.
            return p_input.Action.GetBindingDisplayString(InputBinding.DisplayStringOptions.DontIncludeInteractions);
        }

        public void Tick()
        {
            foreach (var controller in _inputControllers.Values)
                controller.Tick();
        }

        public void DisposeElement()
        {
            foreach (var controller in _inputControllers.Values)
                controller.Dispose();
        }
    }
}
