/*
 * A one-shot or repeating alarm on the game clock whose target, repeat and fired state round-trip
 * through a save register. LoadAndCreate rebuilds it and registers it with the clock again unless
 * it had already fired for good. Handlers on OnComplete are not saved and must be added again.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// Fires OnComplete once the game clock reaches its target (again every repeat minutes if not 0).
    /// </summary>
    public class Timer
    {
        public event Action OnComplete;

        internal Timer(ulong p_targetGameMinutes, object p_publisher, ulong p_repeatGameMinutes)
        {
            TargetGameMinutes = p_targetGameMinutes;
            Publisher = p_publisher;
            RepeatGameMinutes = p_repeatGameMinutes;
        }

        internal ulong TargetGameMinutes { get; set; }
        internal object Publisher { get; }
        internal ulong RepeatGameMinutes { get; }

        // Fired for good: loaded, it stays off the clock.
        private bool _isDone;

        internal void Complete()
        {
            // Complete marks a repeating timer as not done.
            _isDone = RepeatGameMinutes == 0;
            OnComplete?.Invoke();
        }

        public void Save(ISaveRegisterController p_register)
        {
            p_register.SetValue(0, TargetGameMinutes);
            p_register.SetValue(1, RepeatGameMinutes);
            p_register.SetValue(2, _isDone);
        }

        public static Timer LoadAndCreate(ILoadRegisterController p_register, object p_publisher, ISceneContainer p_scene)
        {
            ulong target = p_register.GetValue<ulong>(0);
            ulong repeat = p_register.GetValue<ulong>(1);
            if (p_register.GetValue<bool>(2))
                return new Timer(target, p_publisher, repeat) { _isDone = true };
            // A target that has already passed fires on the clock's next Tick.
            return p_scene.GetElement<IDateTimeSceneManager>(true).CreateTimer(target, p_publisher, repeat);
        }
    }
}
