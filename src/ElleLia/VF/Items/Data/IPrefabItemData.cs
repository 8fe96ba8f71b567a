using UnityEngine;
using UnityEngine.Analytics;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Item data that has a world prefab.
    /// </summary>
    public interface IPrefabItemData
    {
        GameObject GetPrefab(Gender p_gender, bool p_firstPerson);
    }
}
