using AK.Wwise;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using UnityEngine;
using Event = AK.Wwise.Event;

namespace ElleLia.Core.Audio.Logic
{
    /// <summary>
    /// Plays sound events of the scene on game objects.
    /// </summary>
    public interface ISceneAudioManager : ILogicManager<ISceneContainer>
    {
        void Post(Event p_event, GameObject p_gameObject);
        void PostAndSwitch(Event p_event, Switch p_switch, GameObject p_gameObject);
    }
}
