// Stand-in for AK.Wwise.Event: the sound engine is not available here; posting logs the event.
using System;
using UnityEngine;

namespace AK.Wwise
{
    [Serializable]
    public class Event
    {
        private static uint s_lastPlayingID;

        private string _name;

        public uint Post(GameObject gameObject)
        {
            Debug.Log($"[Sound] {_name} on {gameObject.name}");
            return ++s_lastPlayingID;
        }
    }
}
