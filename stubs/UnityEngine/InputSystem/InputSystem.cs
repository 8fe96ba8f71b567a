// Stand-in for UnityEngine.InputSystem.InputSystem: the Input System package is not available here.
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public static class InputSystem
    {
        public static List<InputAction> ListEnabledActions() => new List<InputAction>(InputAction.EnabledActions);
    }
}
