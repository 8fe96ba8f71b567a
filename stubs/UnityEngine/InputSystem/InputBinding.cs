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

        public InputBinding(string path)
        {
            this.path = path;
        }

        // Control path such as "<Keyboard>/e".
        public string path { get; }
    }
}
