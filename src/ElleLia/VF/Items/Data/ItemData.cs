using System;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Shown data of an item scheme.
    /// </summary>
    [Serializable]
    public class ItemData
    {
        [SerializeField]
        private string _name;
        [SerializeField]
        private Sprite _icon;

        public string Name => _name;
        public Sprite Icon => _icon;
    }
}
