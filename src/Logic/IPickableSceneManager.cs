/*
 * Scene and chunk manager contract for pickables. It registers and unregisters them with a bool
 * result, resolves a prefab per item scheme, and creates pickables either from a prefab or
 * directly from a scheme.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Terrain.Chunks.Logic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public interface IPickableSceneManager : ILogicManager<ISceneContainer>, IChunkManager
    {
        PickableSceneConfigSO Config { get; }

        bool AddPickable(IPickableObjectManager p_pickableManager);
        bool RemovePickable(IPickableObjectManager p_pickableManager);
        GameObject GetPickablePrefab(ItemSchemeSO p_itemScheme);
        IPickableObjectManager CreatePickable(GameObject p_prefab);
        IPickableObjectManager CreatePickable(ItemSchemeSO p_itemScheme);
    }
}
