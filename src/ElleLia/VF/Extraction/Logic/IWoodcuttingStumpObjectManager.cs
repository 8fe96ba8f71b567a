using System;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.LargeResources.Data;
using ElleLia.VF.Save.Logic;

namespace ElleLia.VF.Extraction.Logic
{
    /// <summary>
    /// Stump on which a carried log is placed and split; OnSplit tells the type of each split log.
    /// </summary>
    public interface IWoodcuttingStumpObjectManager : IInteractableObjectManager, ISavableObjectManager
    {
        event Action<LargeResourceTypeSO> OnSplit;
    }
}
