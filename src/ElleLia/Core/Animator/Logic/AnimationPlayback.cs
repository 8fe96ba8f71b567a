using System;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// A running animation action, as returned by IAnimatorObjectManager.Play.
    /// </summary>
    public class AnimationPlayback
    {
        public AnimationPlayback Ended(Action p_callback)
        {
            throw new NotImplementedException();
        }
    }
}
