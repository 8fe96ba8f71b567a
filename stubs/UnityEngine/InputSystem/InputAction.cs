// Stand-in for UnityEngine.InputSystem.InputAction: no devices here; the host presses and releases actions.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public sealed class InputAction
    {
        internal static readonly List<InputAction> EnabledActions = new List<InputAction>();

        private bool _pressed;

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            bindings = binding == null ? new InputBinding[0] : new[] { new InputBinding(binding) };
        }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public string name { get; }

        public IReadOnlyList<InputBinding> bindings { get; }

        public bool enabled { get; private set; }

        public void Enable()
        {
            if (!enabled)
            {
                enabled = true;
                EnabledActions.Add(this);
            }
        }

        // As in Unity, disabling a pressed action cancels it.
        public void Disable()
        {
            Release();
            enabled = false;
            EnabledActions.Remove(this);
        }

        public bool IsPressed() => enabled && _pressed;

        // HOST (not Unity API): the bound key goes down; raises started, then performed.
        public void Press()
        {
            if (!enabled || _pressed)
            {
                return;
            }
            _pressed = true;
            started?.Invoke(new CallbackContext(this));
            if (_pressed)
            {
                performed?.Invoke(new CallbackContext(this));
            }
        }

        // HOST (not Unity API): the bound key goes up; raises canceled.
        public void Release()
        {
            if (!_pressed)
            {
                return;
            }
            _pressed = false;
            canceled?.Invoke(new CallbackContext(this));
        }

        public override string ToString() => name;

        public readonly struct CallbackContext
        {
            public CallbackContext(InputAction action)
            {
                this.action = action;
            }

            public InputAction action { get; }
        }
    }
}
