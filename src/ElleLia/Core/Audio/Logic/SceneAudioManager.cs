using AK.Wwise;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using UnityEngine;
using Event = AK.Wwise.Event;

namespace ElleLia.Core.Audio.Logic
{
    /// <summary>
    /// Posts sound events on game objects; a missing event or switch is skipped.
    /// </summary>
    public class SceneAudioManager : LogicManager<ISceneContainer>, ISceneAudioManager
    {
        public SceneAudioManager(ISceneContainer p_container) : base(p_container)
        {
        }

        public void Post(Event p_event, GameObject p_gameObject)
        {
            p_event?.Post(p_gameObject);
        }

        // The switch is set first so the event plays with it.
        public void PostAndSwitch(Event p_event, Switch p_switch, GameObject p_gameObject)
        {
            p_switch?.SetValue(p_gameObject);
            Post(p_event, p_gameObject);
        }
    }
}
