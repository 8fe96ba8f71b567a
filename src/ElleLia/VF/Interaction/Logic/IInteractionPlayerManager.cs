using System;
using UnityEngine;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// The player's instigator: what it targets, which input started the interaction and how.
    /// </summary>
    public interface IInteractionPlayerManager : IInteractionObjectManager
    {
        int CommandIndex { get; }
        bool IsHolding { get; }

        event Action<IInteractableObjectManager, RaycastHit> OnStartInteraction;
        event Action<IInteractableObjectManager, RaycastHit> OnTargetChanged;
    }
}
