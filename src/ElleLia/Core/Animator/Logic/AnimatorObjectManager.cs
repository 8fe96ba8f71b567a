/*
 * Runs at most one playback per object. Play checks its input and the set mode. Tick advances the
 * playback by frame time times its speed, raises the events it passed in time order, and ends the
 * playback when it reaches the action's length. Ending clears the slot before notifying anyone, so
 * handlers can start the next action.
 */
using System;
using System.Linq;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using UnityEngine;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// Plays one action at a time: OneShot while another runs plays nothing, Break ends the running one.
    /// </summary>
    public class AnimatorObjectManager : LogicManager<IObjectContainer>, IAnimatorObjectManager
    {
        public event Action<string> OnAnimationEnded;

        private AnimationPlayback _playback;

        public AnimatorObjectManager(IObjectContainer p_container) : base(p_container)
        {
        }

        public AnimatorEvents Events { get; } = new AnimatorEvents();
        public AnimationPlayback Play(AnimationActionSO p_action)
        {
            // Plain Play uses Break, so a valid action replaces any running playback.
            return Play(p_action, new AnimationPlayConfiguration { PlaySetMode = PlaySetMode.Break });
        }

        public AnimationPlayback Play(AnimationActionSO p_action, AnimationPlayConfiguration p_configuration)
        {
            if (p_action == null || p_action.Length <= 0f || p_configuration.SpeedModifier <= 0f)
            {
                return null;
            }
            if (_playback != null)
            {
                if (p_configuration.PlaySetMode != PlaySetMode.Break)
                {
                    return null;
                }
                End();
            }
            _playback = new AnimationPlayback(p_action, p_configuration.SpeedModifier);
            return _playback;
        }

        public void Tick()
        {
            AnimationPlayback playback = _playback;
            if (playback == null)
            {
                return;
            }
            float previous = playback.Elapsed;
            // Example: with Length 1, Elapsed 0.4, deltaTime 0.2 and speed 1, Elapsed becomes 0.6;
            // the clamp stops it at Length, so the last step lands exactly on the end.
            playback.Elapsed = Mathf.Min(previous + UnityEngine.Time.deltaTime * playback.SpeedModifier, playback.Action.Length);
            bool ended = playback.Elapsed >= playback.Action.Length;
            foreach (AnimationActionEvent actionEvent in playback.Action.Events.OrderBy(p_event => p_event.Time))
            {
                // An event fires when its time lies in [previous, Elapsed). On the step above,
                // events at 0.4 and 0.5 fire and one at 0.6 waits a tick. On the final tick, every
                // event from previous onward fires, including one at Length. If a handler replaces
                // the playback, the remaining events are skipped.
                if (_playback == playback && actionEvent.Time >= previous && (actionEvent.Time < playback.Elapsed || ended))
                {
                    Events.Raise(actionEvent.Definition.Name);
                }
            }
            if (ended && _playback == playback)
            {
                End();
            }
        }

        private void End()
        {
            AnimationPlayback playback = _playback;
            // Cleared before the callbacks run, so a Play call inside them sees no running
            // playback.
            _playback = null;
            OnAnimationEnded?.Invoke(playback.Action.name);
            playback.RaiseEnded();
        }
    }
}
