// Stand-in for UnityEngine.InputSystem.InputBinding: the Input System package is not available here.
using System;

namespace UnityEngine.InputSystem
{
    public struct InputBinding
    {
        [Flags]
        public enum DisplayStringOptions
        {
            DontIncludeInteractions = 1 << 2
        }
    }
}
