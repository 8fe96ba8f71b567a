/*
 * Tracks one running action: the animator creates it, advances Elapsed each tick, and raises its
 * ended callbacks once it reaches its length or another playback breaks it off.
 */
using System;
using ElleLia.Core.Animator.Data;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// A running animation action, as returned by IAnimatorObjectManager.Play.
    /// </summary>
    public class AnimationPlayback
    {
        private Action _ended;

        internal AnimationPlayback(AnimationActionSO p_action, float p_speedModifier)
        {
            Action = p_action;
            SpeedModifier = p_speedModifier;
        }

        internal AnimationActionSO Action { get; }
        internal float SpeedModifier { get; }
        internal float Elapsed { get; set; }

        /// <summary>
        /// Adds a callback and returns the same playback, so callers can chain it straight onto the
        /// result of Play.
        /// </summary>
        public AnimationPlayback Ended(Action p_callback)
        {
            _ended += p_callback;
            return this;
        }

        internal void RaiseEnded()
        {
            _ended?.Invoke();
        }
    }
}
