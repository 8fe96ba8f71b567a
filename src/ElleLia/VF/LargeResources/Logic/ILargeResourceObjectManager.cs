/*
 * A carrier that holds at most one large resource: IsCarrying and CurrentType report it,
 * TakeResource picks one up, and the drop methods put it back in the world.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.LargeResources.Data;

namespace ElleLia.VF.LargeResources.Logic
{
    /// <summary>
    /// Carries one large resource at a time.
    /// </summary>
    public interface ILargeResourceObjectManager : ILogicManager<IObjectContainer>
    {
        bool IsCarrying { get; }
        LargeResourceTypeSO CurrentType { get; }

        ILargeResourceInteractableManager GetResource();
        void TakeResource(ILargeResourceInteractableManager p_resource);
        void DropResource(ILargeResourceInteractableManager p_resource);
        void DropAllResources();
    }
}
