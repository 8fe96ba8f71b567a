using System;
using UnityEngine.InputSystem;

namespace ElleLia.Core.Input.Logic
{
    /// <summary>
    /// Follows an input action that must be held: its progress rises from 0 to 1 over the hold
    /// duration while the key is down and falls back to 0 on release.
    /// </summary>
    public class HoldInputController : InputController
    {
        public event Action<float> OnHoldProgress;

        public float HoldDuration { get; }
        public float CurrentHoldProgress { get; private set; }

        public HoldInputController(InputAction p_action, float p_holdDuration) : base(p_action)
        {
            HoldDuration = p_holdDuration;
        }
    }
}
