/*
 * Database asset of interaction definitions.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Interaction.Data
{
    /// <summary>
    /// Database of all interaction definitions.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Interaction/Interactions Database")]
    public class InteractionsDatabaseSO : DatabaseSO<InteractionDefinitionSO>
    {
        /// <summary>
        /// The field: target puts SerializeField on the backing field, so Unity serializes the
        /// array set in the inspector.
        /// </summary>
        [field: SerializeField] public override InteractionDefinitionSO[] Elements { get; set; }
    }
}
