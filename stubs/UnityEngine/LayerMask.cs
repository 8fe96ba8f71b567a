// Stand-in for UnityEngine.LayerMask: Unity's built-in layer names plus the project's, which the host sets.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        private static readonly string[] s_layerNames = new string[32];

        static LayerMask()
        {
            s_layerNames[0] = "Default";
            s_layerNames[1] = "TransparentFX";
            s_layerNames[2] = "Ignore Raycast";
            s_layerNames[4] = "Water";
            s_layerNames[5] = "UI";
        }

        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };

        // HOST: stands in for the project's layer settings (not Unity API).
        public static void SetLayerName(int p_layer, string p_name) => s_layerNames[p_layer] = p_name;

        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(s_layerNames, layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                int layer = NameToLayer(layerName);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
