using System;
using UnityEngine;
using UnityEngine.Analytics;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Item data with one world prefab, the same for every gender and view.
    /// </summary>
    [Serializable]
    public class PrefabItemData : ItemData, IPrefabItemData
    {
        [SerializeField]
        private GameObject _prefab;

        public GameObject GetPrefab(Gender p_gender, bool p_firstPerson) => _prefab;
    }
}
