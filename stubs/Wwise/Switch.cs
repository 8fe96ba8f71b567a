// Stand-in for AK.Wwise.Switch: the sound engine is not available here; setting logs the switch.
using System;
using UnityEngine;

namespace AK.Wwise
{
    [Serializable]
    public class Switch
    {
#pragma warning disable CS0649 // set by the engine's deserializer (the host's reflection helper)
        [SerializeField]
        private string _name;
#pragma warning restore CS0649

        public string Name => _name;

        public void SetValue(GameObject gameObject) => Debug.Log($"[Sound switch] {Name} on {gameObject.name}");
    }
}
