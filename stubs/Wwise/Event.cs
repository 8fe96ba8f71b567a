// Stand-in for AK.Wwise.Event: the sound engine is not available here; posting logs the event.
using System;
using UnityEngine;

namespace AK.Wwise
{
    [Serializable]
    public class Event
    {
        private static uint s_lastPlayingID;

#pragma warning disable CS0649 // set by the engine's deserializer (the host's reflection helper)
        [SerializeField]
        private string _name;
#pragma warning restore CS0649

        public string Name => _name;

        // Returns the playing ID, as Wwise does.
        public uint Post(GameObject gameObject)
        {
            Debug.Log($"[Sound] {Name} on {gameObject.name}");
            return ++s_lastPlayingID;
        }
    }
}
