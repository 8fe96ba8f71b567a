using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.UI.Data;

namespace ElleLia.VF.Interaction.Presentation
{
    /// <summary>
    /// Shows the prompt panel of the player's current target.
    /// </summary>
    public interface IInteractionPromptSceneManager : ILogicManager<ISceneContainer>
    {
        UiElement ShownPanel { get; }
    }
}
