using System;
using UnityEngine.InputSystem;

namespace ElleLia.Core.Input.Logic
{
    /// <summary>
    /// Follows one input action of an interaction: a press fires when the action is performed.
    /// </summary>
    public class InputController
    {
        public event Action OnFired;

        public InputAction Action { get; }

        public InputController(InputAction p_action)
        {
            Action = p_action;
            Action.performed += PerformedHandler;
            Action.Enable();
        }

        public virtual void Tick()
        {
        }

        public void Dispose()
        {
            Action.performed -= PerformedHandler;
            Action.Disable();
        }

        protected virtual void PerformedHandler(InputAction.CallbackContext p_context)
        {
            Fire();
        }

        protected void Fire()
        {
            OnFired?.Invoke();
        }
    }
}
