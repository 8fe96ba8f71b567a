/*
 * Describes one pickable item kind together with its amount range and Wwise switch.
 */
using AK.Wwise;
using ElleLia.Utility;
using ElleLia.VF.Items.Data;
using System;
using UnityEngine;

namespace ElleLia.VF.Extraction.Data
{
    [Serializable]
    public class PickableObjectData
    {
        [SerializeField]
        private ItemSchemeSO _itemScheme;
        [SerializeField]
        private Vector2Int _amountRange = Vector2Int.one;

        [SerializeField]
        private Switch _pickableSwitch;

        public ItemSchemeSO ItemScheme => _itemScheme;
        public Vector2Int AmountRange => _amountRange;
        /// <summary>
        /// Recomputed on every read from _amountRange through MathUtils.GetWithinRange. The default
        /// range is (1, 1).
        /// </summary>
        public int Amount => MathUtils.GetWithinRange(_amountRange);

        public Switch PickableSwitch => _pickableSwitch;
    }
}
