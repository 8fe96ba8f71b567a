/*
 * Contract for one extractable interactable. It exposes destroyed state, runtime data, the group
 * config and the extract interaction, raises OnExtract with itself, and allows regeneration and
 * setting durability.
 */
using System;

using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Logic;

namespace ElleLia.VF.Extraction.Logic
{
    public interface IExtractionInteractableManager : IInteractableObjectManager
    {
        bool IsDestroyed { get; }
        ExtractionObjectData Data { get; }
        ExtractionGroupConfigSO Config { get; }
        ExtractInteraction Extraction { get; }

        event Action<IExtractionInteractableManager> OnExtract;

        void Regenerate();
        void SetDurability(int p_value);
    }
}
