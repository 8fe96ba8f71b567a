using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.LargeResources.Data;

namespace ElleLia.VF.LargeResources.Logic
{
    /// <summary>
    /// A large resource lying in the world that the player can take into its hands.
    /// </summary>
    public interface ILargeResourceInteractableManager : IInteractableObjectManager
    {
        LargeResourceTypeSO Type { get; }
    }
}
