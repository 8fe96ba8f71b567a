using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Detection.Data;
using ElleLia.VF.Interaction.Data;
using UnityEngine;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// Something an instigator can interact with: it creates the interaction and joins it.
    /// </summary>
    public interface IInteractableObjectManager : ILogicManager<IObjectContainer>, IDetectable
    {
        string InteractableName { get; }
        InteractionDefinitionSO InteractionDefinition { get; }
        bool CanBeSelected { get; }

        event Action OnInteractableUpdate;

        bool TryCreateInteraction(IInteractionObjectManager p_instigator, RaycastHit p_hitData, out Interaction p_interaction);
        void AssignToInteraction();
    }
}
