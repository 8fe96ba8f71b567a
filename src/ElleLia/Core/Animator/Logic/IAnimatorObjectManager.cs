using System;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// Plays animation actions on an object; Play returns null when there is nothing to play.
    /// </summary>
    public interface IAnimatorObjectManager : ILogicManager<IObjectContainer>
    {
        AnimatorEvents Events { get; }

        event Action<string> OnAnimationEnded;

        AnimationPlayback Play(AnimationActionSO p_action);
        AnimationPlayback Play(AnimationActionSO p_action, AnimationPlayConfiguration p_configuration);
    }
}
