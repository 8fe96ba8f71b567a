// Stand-in for AK.Wwise.Switch: the sound engine is not available here; setting logs the switch.
using System;
using UnityEngine;

namespace AK.Wwise
{
    [Serializable]
    public class Switch
    {
        private string _name;

        public void SetValue(GameObject gameObject) => Debug.Log($"[Sound switch] {_name} on {gameObject.name}");
    }
}
