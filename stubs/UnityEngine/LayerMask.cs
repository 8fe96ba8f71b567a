// Stand-in for UnityEngine.LayerMask: the layer names are the project's, which the host sets.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] s_layerNames = new string[32];

        // HOST: stands in for the project's layer settings (not Unity API).
        public static void SetLayerName(int p_layer, string p_name) => s_layerNames[p_layer] = p_name;

        public static int NameToLayer(string layerName) => layerName == null ? -1 : Array.IndexOf(s_layerNames, layerName);
    }
}
