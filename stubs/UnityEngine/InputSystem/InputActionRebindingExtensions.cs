// Stand-in for UnityEngine.InputSystem.InputActionRebindingExtensions: display names come from the binding paths.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.InputSystem
{
    public static class InputActionRebindingExtensions
    {
        // "<Keyboard>/e" -> "E", "<Keyboard>/leftShift" -> "Left Shift"; several bindings are joined by " | ".
        public static string GetBindingDisplayString(this InputAction action,
            InputBinding.DisplayStringOptions options = default, string group = null)
        {
            List<string> names = new List<string>();
            foreach (InputBinding binding in action.bindings)
            {
                string control = binding.path.Substring(binding.path.LastIndexOf('/') + 1);
                StringBuilder name = new StringBuilder();
                for (int i = 0; i < control.Length; i++)
                {
                    if (i > 0 && char.IsUpper(control[i]))
                    {
                        name.Append(' ');
                    }
                    name.Append(i == 0 ? char.ToUpperInvariant(control[i]) : control[i]);
                }
                names.Add(name.ToString());
            }
            return string.Join(" | ", names);
        }
    }
}
