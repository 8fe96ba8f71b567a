/*
 * Keeps a fractional minute count that each frame raises by frame time times GameMinutesPerSecond.
 * It mirrors the whole part into Day and then fires every registered timer whose target is
 * reached. Timers from CreateTimer stay registered until a one-shot fires or their publisher is
 * cleared. Only the minute count goes into this manager's save register.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.Save.Logic;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The game clock, advanced with frame time at the configured rate; fires the timers it reaches.
    /// </summary>
    public class DateTimeSceneManager : LogicManager<ISceneContainer>, IDateTimeSceneManager, ITickable, ISavableObjectManager
    {
        private readonly DateTimeSceneConfigSO _config;
        private readonly List<Timer> _timers = new List<Timer>();
        /// <summary>
        /// A double lets fractions of a minute build up across frames, while Day only sees the
        /// truncated whole minutes.
        /// </summary>
        private double _gameMinutes;

        public DateTimeSceneManager(ISceneContainer p_container, DateTimeSceneConfigSO p_config) : base(p_container)
        {
            _config = p_config;
        }

        public GameDay Day { get; } = new GameDay();
        public string SaveRegisterID => "6f0f3c1e-2d4b-4a8e-9c51-7d2b8e4a90c3";
        public bool CanSaveObject => true;

        public void Save(ISaveRegisterController p_register)
        {
            p_register.SetValue(0, _gameMinutes);
        }

        public void Load(ILoadRegisterController p_register)
        {
            _gameMinutes = p_register.GetValue<double>(0);
            Day.TotalGameMinutes = (ulong)_gameMinutes;
        }

        public Timer CreateTimer(ulong p_targetGameMinutes, object p_publisher, ulong p_repeatGameMinutes)
        {
            Timer timer = new Timer(p_targetGameMinutes, p_publisher, p_repeatGameMinutes);
            _timers.Add(timer);
            return timer;
        }

        public void ClearPublisherTimers(object p_publisher, bool p_invokeOnComplete)
        {
            // The publisher is matched by reference, and timers are removed before any OnComplete
            // runs.
            List<Timer> cleared = _timers.FindAll(p_timer => p_timer.Publisher == p_publisher);
            _timers.RemoveAll(cleared.Contains);
            if (p_invokeOnComplete)
            {
                cleared.ForEach(p_timer => p_timer.Complete());
            }
        }

        public void Tick()
        {
            _gameMinutes += Time.deltaTime * _config.GameMinutesPerSecond;
            Day.TotalGameMinutes = (ulong)_gameMinutes;
            // A snapshot is walked so timer handlers may add or clear timers. The Contains check
            // stops a timer that a handler cleared mid-loop.
            foreach (Timer timer in _timers.ToArray())
            {
                // A repeating timer catches up in one frame: with target 10, repeat 5 and the
                // clock at 22, it fires three times and leaves the target at 25.
                while (_timers.Contains(timer) && timer.TargetGameMinutes <= Day.TotalGameMinutes)
                {
                    if (timer.RepeatGameMinutes == 0)
                    {
                        _timers.Remove(timer);
                    }
                    else
                    {
                        timer.TargetGameMinutes += timer.RepeatGameMinutes;
                    }
                    timer.Complete();
                }
            }
        }
    }
}
