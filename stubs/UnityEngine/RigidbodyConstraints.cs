// Stand-in for UnityEngine.RigidbodyConstraints: the engine is not available here.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotationY = 32
    }
}
