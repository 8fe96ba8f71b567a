using System;
using UnityEngine;
using UnityEngine.InputSystem;

namespace ElleLia.VF.Interaction.Data
{
    /// <summary>
    /// One input of an interaction: its action, and whether it is a press or a hold of a given
    /// duration.
    /// </summary>
    [Serializable]
    public class InteractionInputDefinition
    {
        [SerializeField]
        private InputAction _action;
        [SerializeField]
        private bool _isHold;
        [SerializeField, Min(0)]
        private float _holdDuration;

        public InputAction Action => _action;
        public bool IsHold => _isHold;
        public float HoldDuration => _holdDuration;
    }
}
