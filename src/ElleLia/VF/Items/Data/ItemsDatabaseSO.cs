/*
 * Item schemes database whose Elements array Unity serializes through its backing field, since
 * field: puts SerializeField there.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Database of all item schemes.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Items/Items Database")]
    public class ItemsDatabaseSO : DatabaseSO<ItemSchemeSO>
    {
        [field: SerializeField] public override ItemSchemeSO[] Elements { get; set; }
    }
}
