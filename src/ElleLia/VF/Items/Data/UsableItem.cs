using System;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Item that applies its scheme's effects to whoever uses it.
    /// </summary>
    public class UsableItem : Item
    {
        public UsableItem(UsableItemSchemeSO p_scheme, ISceneContainer p_scene, string p_customName) : base(p_scheme, p_scene, p_customName)
        {
        }

        public void Use(IObjectContainer p_user)
        {
            throw new NotImplementedException();
        }
    }
}
