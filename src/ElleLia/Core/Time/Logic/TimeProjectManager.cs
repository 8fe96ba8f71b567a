using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using Zenject;

namespace ElleLia.Core.Time.Logic
{
    /// <summary>
    /// Raises OnCustomTick once per configured number of seconds of frame time; a long frame
    /// raises it once for each period it covers.
    /// </summary>
    public class TimeProjectManager : LogicManager<IProjectContainer>, ITimeProjectManager, ITickable
    {
        public event Action OnCustomTick;

        private readonly TimeProjectConfigSO _config;
        private float _elapsed;

        public TimeProjectManager(IProjectContainer p_container, TimeProjectConfigSO p_config) : base(p_container)
        {
            _config = p_config;
        }

        public void Tick()
        {
            _elapsed += UnityEngine.Time.deltaTime;
            while (_elapsed >= _config.CustomTickSeconds)
            {
                _elapsed -= _config.CustomTickSeconds;
                OnCustomTick?.Invoke();
            }
        }
    }
}
