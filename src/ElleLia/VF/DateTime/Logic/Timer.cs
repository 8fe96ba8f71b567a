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

        internal void Complete()
        {
            OnComplete?.Invoke();
        }

        public void Save(ISaveRegisterController p_register)
        {
            throw new NotImplementedException();
        }

        public static Timer LoadAndCreate(ILoadRegisterController p_register, object p_publisher, ISceneContainer p_scene)
        {
            throw new NotImplementedException();
        }
    }
}
