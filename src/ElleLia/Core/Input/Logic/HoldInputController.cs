using System;
using UnityEngine;
using UnityEngine.InputSystem;

namespace ElleLia.Core.Input.Logic
{
    /// <summary>
    /// Follows an input action that must be held: its progress rises from 0 to 1 over the hold
    /// duration while the key is down and falls back to 0 on release; it fires on reaching 1.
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

        public override void Tick()
        {
            float progress = Action.IsPressed()
                ? Mathf.Min(1f, CurrentHoldProgress + UnityEngine.Time.deltaTime / HoldDuration)
                : 0f;
            if (progress == CurrentHoldProgress)
                return;

            CurrentHoldProgress = progress;
            OnHoldProgress?.Invoke(progress);
            if (progress >= 1f)
                Fire();
        }

        // A hold fires from Tick, not when the key goes down.
        protected override void PerformedHandler(InputAction.CallbackContext p_context)
        {
        }
    }
}
