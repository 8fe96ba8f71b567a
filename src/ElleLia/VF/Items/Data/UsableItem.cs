using System;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Item that applies its scheme's effects to whoever uses it.
    /// </summary>
    public class UsableItem : Item
    {
        public UsableItem(ItemSchemeSO p_scheme) : base(p_scheme)
        {
        }

        public void Use(IObjectContainer p_user)
        {
            throw new NotImplementedException();
        }
    }
}
