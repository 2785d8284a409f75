// Stand-in for the Unity engine's LayerMask. The project's settings name the layers: the host fills layerNames.
using System;

namespace UnityEngine
{
    public static class LayerMask
    {
        public static readonly string[] layerNames = new string[32];

        /// <summary>
        /// The mask of the named layers; a name no layer has adds nothing.
        /// </summary>
        public static int GetMask(params string[] names)
        {
            int mask = 0;
            foreach (string name in names)
            {
                int layer = Array.IndexOf(layerNames, name);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
