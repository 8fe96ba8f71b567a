using ElleLia.Core.Architecture.Data;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// One item instance made from its scheme; a custom name replaces the scheme's name.
    /// </summary>
    public class Item
    {
        private readonly string _customName;

        public Item(ItemSchemeSO p_scheme, ISceneContainer p_scene, string p_customName)
        {
            Scheme = p_scheme;
            Scene = p_scene;
            _customName = p_customName;
        }

        public ItemSchemeSO Scheme { get; }
        public ISceneContainer Scene { get; }
        public ItemCategorySO ItemCategory => Scheme.Category;
        public string Name => string.IsNullOrEmpty(_customName) ? Scheme.Data.Name : _customName;
    }
}
