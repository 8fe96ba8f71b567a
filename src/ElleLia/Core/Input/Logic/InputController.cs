using UnityEngine.InputSystem;

namespace ElleLia.Core.Input.Logic
{
    /// <summary>
    /// Follows one input action of an interaction.
    /// </summary>
    public class InputController
    {
        public InputAction Action { get; }

        public InputController(InputAction p_action)
        {
            Action = p_action;
        }
    }
}
