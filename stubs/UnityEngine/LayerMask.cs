// Stand-in for the Unity engine: LayerMask and the project's layer names.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layers, then the layers the scripts name, from 8 on.
        static readonly string[] s_layers =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Ground", "Terrain", "Player", "AICar", "Soil", "ATCollider", "ProFlare", "IsTrigger",
            "DynamicWaterPlaneCollider"
        };

        int m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(s_layers, layerName);
        }
    }
}
