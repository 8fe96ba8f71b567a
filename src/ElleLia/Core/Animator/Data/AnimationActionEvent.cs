using System;
using UnityEngine;

namespace ElleLia.Core.Animator.Data
{
    /// <summary>
    /// An event of an animation action, raised when the playback passes its time in seconds.
    /// </summary>
    [Serializable]
    public class AnimationActionEvent
    {
        [SerializeField]
        private AnimationEventDefinitionSO _definition;
        [SerializeField]
        private float _time;

        public AnimationEventDefinitionSO Definition => _definition;
        public float Time => _time;
    }
}
