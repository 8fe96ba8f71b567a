/*
 * Gives the interaction config and, for each interaction input definition, its input controller
 * and binding display text; the player manager subscribes to these controllers.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Input.Logic;
using ElleLia.VF.Interaction.Data;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// The scene's interaction inputs and settings.
    /// </summary>
    public interface IInteractionSceneManager : ILogicManager<ISceneContainer>
    {
        InteractionSceneConfigSO Config { get; }

        InputController GetInputController(InteractionInputDefinition p_input);
        string GetInputBindingString(InteractionInputDefinition p_input);
    }
}
