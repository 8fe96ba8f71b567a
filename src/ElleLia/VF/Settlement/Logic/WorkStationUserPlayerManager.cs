/*
 * Plays the station config's action animation on the player's animator and listens to its
 * animation events while it runs. An event with the project's default action event name raises
 * OnActionEvent. When the animation ends, the listener is removed and OnActionAnimationEnded is
 * raised.
 */
using System;
using ElleLia.Core.Animator.Logic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Settlement.Logic
{
    /// <summary>
    /// The player as a work station user: plays the station's action animation, reporting its
    /// default action event and its end.
    /// </summary>
    public class WorkStationUserPlayerManager : LogicManager<IObjectContainer>, IWorkStationUserPlayerManager
    {
        public event Action OnActionEvent;
        public event Action OnActionAnimationEnded;

        public WorkStationUserPlayerManager(IObjectContainer p_container) : base(p_container)
        {
        }

        public void Use(WorkStationStageManager p_station)
        {
            var animator = Container.GetElement<IAnimatorObjectManager>(true);
            var actionEvent = Container.Scene.Project.GetElement<IAnimationProjectManager>(true).DefaultActionEvent.Name;
            // A local function is used so that the same delegate can be unsubscribed in the end
            // callback; the event name is read once per Use.
            void AnimationEventHandler(string p_eventName)
            {
                if (p_eventName == actionEvent)
                    OnActionEvent?.Invoke();
            }

            animator.Events.OnAnimationEvent += AnimationEventHandler;
            animator.Play(p_station.Config.ActionAnimation).Ended(() =>
            {
                animator.Events.OnAnimationEvent -= AnimationEventHandler;
                OnActionAnimationEnded?.Invoke();
            });
        }
    }
}
