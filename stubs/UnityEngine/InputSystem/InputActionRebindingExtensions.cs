// Stand-in for UnityEngine.InputSystem.InputActionRebindingExtensions: display names come from the binding paths.
using System.Text.RegularExpressions;

namespace UnityEngine.InputSystem
{
    public static class InputActionRebindingExtensions
    {
        // "<Keyboard>/e" -> "E", "<Keyboard>/leftShift" -> "Left Shift".
        public static string GetBindingDisplayString(this InputAction action, InputBinding.DisplayStringOptions options = default)
        {
            string control = action.BindingPath.Substring(action.BindingPath.LastIndexOf('/') + 1);
            return char.ToUpperInvariant(control[0]) + Regex.Replace(control.Substring(1), "([A-Z])", " $1");
        }
    }
}
