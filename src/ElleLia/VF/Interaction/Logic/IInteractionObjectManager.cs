using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// Something that starts interactions (an instigator).
    /// </summary>
    public interface IInteractionObjectManager : ILogicManager<IObjectContainer>
    {
        bool FromAnimationEvent { get; }
    }
}
