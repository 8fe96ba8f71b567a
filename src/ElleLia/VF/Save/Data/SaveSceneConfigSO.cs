using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.VF.Save.Data
{
    /// <summary>
    /// The prefabs whose copies spawned at run time are saved and re-created on load.
    /// </summary>
    public class SaveSceneConfigSO : ScriptableObject
    {
        [SerializeField]
        private List<GameObject> _prefabs = new List<GameObject>();

        public IReadOnlyList<GameObject> Prefabs => _prefabs;
    }
}
