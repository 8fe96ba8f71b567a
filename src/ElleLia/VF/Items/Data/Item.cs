namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// One item instance made from its scheme.
    /// </summary>
    public class Item
    {
        public Item(ItemSchemeSO p_scheme)
        {
            Scheme = p_scheme;
        }

        public ItemSchemeSO Scheme { get; }
        public ItemCategorySO ItemCategory => Scheme.Category;
    }
}
