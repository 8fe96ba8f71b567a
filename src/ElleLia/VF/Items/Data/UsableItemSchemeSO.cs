using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Item scheme whose instances can be used.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Items/Usable Item Scheme", fileName = "Usable_Item_Scheme")]
    public class UsableItemSchemeSO : ItemSchemeSO
    {
        protected override Item CreateItem(ISceneContainer p_scene, int p_usedDurability, string p_customName)
        {
            return new UsableItem(this, p_scene, p_customName);
        }
    }
}
