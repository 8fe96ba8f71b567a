using System;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// Animation events of an animator, raised by name as a playback passes them.
    /// </summary>
    public class AnimatorEvents
    {
        public event Action<string> OnAnimationEvent;

        internal void Raise(string p_eventName)
        {
            OnAnimationEvent?.Invoke(p_eventName);
        }
    }
}
