using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.DateTime.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The game clock, advanced with frame time at the configured rate; fires the timers it reaches.
    /// </summary>
    public class DateTimeSceneManager : LogicManager<ISceneContainer>, IDateTimeSceneManager, ITickable
    {
        private readonly DateTimeSceneConfigSO _config;
        private readonly List<Timer> _timers = new List<Timer>();
        private double _gameMinutes;

        public DateTimeSceneManager(ISceneContainer p_container, DateTimeSceneConfigSO p_config) : base(p_container)
        {
            _config = p_config;
        }

        public GameDay Day { get; } = new GameDay();

        public Timer CreateTimer(ulong p_targetGameMinutes, object p_publisher, ulong p_repeatGameMinutes)
        {
            Timer timer = new Timer(p_targetGameMinutes, p_publisher, p_repeatGameMinutes);
            _timers.Add(timer);
            return timer;
        }

        public void ClearPublisherTimers(object p_publisher, bool p_invokeOnComplete)
        {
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
            foreach (Timer timer in _timers.ToArray())
            {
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
