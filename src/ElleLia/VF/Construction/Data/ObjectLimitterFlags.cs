using System;

namespace ElleLia.VF.Construction.Data
{
    /// <summary>
    /// What a construction blocks on the object under it.
    /// </summary>
    [Flags]
    public enum ObjectLimitterFlags
    {
        None = 0,
        FoliageCollider = 1
    }
}
