// Stand-in for the Unity engine: LayerMask, with the table of layer names.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Holds no bitmask value, unlike Unity's LayerMask.
    /// </summary>
    public struct LayerMask
    {
        // The engine's built-in layers; the project's own layers (from 8 on) are named by the host with DefineLayer.
        private static readonly string[] layerNames = CreateTable();

        private static string[] CreateTable()
        {
            var table = new string[32];
            new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }.CopyTo(table, 0);
            return table;
        }

        public static void DefineLayer(int layer, string layerName)
        {
            layerNames[layer] = layerName;
        }

        // The layer's number, or -1 when no layer has that name.
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layerNames, layerName);
        }
    }
}
