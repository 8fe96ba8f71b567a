// Stand-in for UnityEngine.InputSystem.InputAction: no devices here; the host presses and releases actions.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public sealed class InputAction
    {
        internal static readonly List<InputAction> EnabledActions = new();

        private bool _pressed;

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            BindingPath = binding;
        }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public string name { get; }

        // Control path such as "<Keyboard>/e".
        internal string BindingPath { get; }

        public void Enable()
        {
            if (!EnabledActions.Contains(this))
            {
                EnabledActions.Add(this);
            }
        }

        // As in Unity, disabling a pressed action cancels it.
        public void Disable()
        {
            Release();
            EnabledActions.Remove(this);
        }

        public bool IsPressed() => _pressed;

        // HOST (not Unity API): the bound key goes down; raises started, then performed.
        public void Press()
        {
            if (!EnabledActions.Contains(this) || _pressed)
            {
                return;
            }
            _pressed = true;
            started?.Invoke(new CallbackContext { action = this });
            performed?.Invoke(new CallbackContext { action = this });
        }

        // HOST (not Unity API): the bound key goes up; raises canceled.
        public void Release()
        {
            if (_pressed)
            {
                _pressed = false;
                canceled?.Invoke(new CallbackContext { action = this });
            }
        }

        public readonly struct CallbackContext
        {
            public InputAction action { get; internal init; }
        }
    }
}
