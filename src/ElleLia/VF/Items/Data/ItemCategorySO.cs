using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Category of items, such as axes or pickaxes.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Items/Item Category", fileName = "Item_Category")]
    public class ItemCategorySO : ScriptableObject
    {
        [SerializeField]
        private string _name;
        [SerializeField]
        private Sprite _icon;

        public string Name => _name;
        public Sprite Icon => _icon;
    }
}
