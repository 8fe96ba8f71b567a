using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// Fires OnComplete once the game clock reaches its target.
    /// </summary>
    public class Timer
    {
        public event Action OnComplete;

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
