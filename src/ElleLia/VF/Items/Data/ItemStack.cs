/*
 * Pairs an item with its scene and a count; Item and Scene are fixed, while only code in this
 * assembly can change Amount.
 */
using ElleLia.Core.Architecture.Data;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// An amount of one item.
    /// </summary>
    public class ItemStack
    {
        public ItemStack(ISceneContainer p_scene, Item p_item, int p_amount)
        {
            Scene = p_scene;
            Item = p_item;
            Amount = p_amount;
        }

        public ISceneContainer Scene { get; }
        public Item Item { get; }
        public int Amount { get; internal set; }
    }
}
