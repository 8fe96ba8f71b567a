/*
 * Tool item scheme whose category comes from its ToolData and whose items are ToolItems.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Construction.Data
{
    /// <summary>
    /// Item scheme of a tool; its category is the tool's category.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Items/Tool Scheme", fileName = "Tool_Scheme")]
    public class ToolSchemeSO : ItemSchemeSO
    {
        [SerializeField]
        private ToolData _toolData;

        public ToolData ToolData => _toolData;
        public override ItemCategorySO Category => _toolData.Category;

        /// <summary>
        /// The used durability is passed on so ToolItem can subtract it from the scheme's maximum.
        /// ToolItem takes it as its last argument.
        /// </summary>
        protected override Item CreateItem(ISceneContainer p_scene, int p_usedDurability, string p_customName)
        {
            return new ToolItem(this, p_scene, p_customName, p_usedDurability);
        }
    }
}
