/*
 * Overrides CreateItem so CreateEntityInstance returns UsableItem instances, which read Effects
 * when used; the used durability is dropped.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Data;
using ElleLia.VF.DateTime.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Item scheme whose instances can be used: using one applies the listed effects.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Items/Usable Item Scheme", fileName = "Usable_Item_Scheme")]
    public class UsableItemSchemeSO : ItemSchemeSO
    {
        /// <summary>
        /// Starts empty, so an item of a scheme with no effects applies nothing.
        /// </summary>
        [SerializeField]
        private Effect[] _effects = new Effect[0];

        public Effect[] Effects => _effects;

        protected override Item CreateItem(ISceneContainer p_scene, int p_usedDurability, string p_customName)
        {
            return new UsableItem(this, p_scene, p_customName);
        }

        /// <summary>
        /// One serialized entry: the effect definition, its parameters and how long it lasts.
        /// </summary>
        [Serializable]
        public class Effect
        {
            [SerializeField]
            private EffectDefinitionSO _definition;
            // The definition's ParametersType.
            [SerializeField]
            private IEffectParameters _parameters;
            /// <summary>
            /// UsableItem reads its TotalMinutes for the effect's duration condition.
            /// </summary>
            [SerializeField]
            private TimeReference _duration;

            public EffectDefinitionSO Definition => _definition;
            public IEffectParameters Parameters => _parameters;
            public TimeReference Duration => _duration;
        }
    }
}
