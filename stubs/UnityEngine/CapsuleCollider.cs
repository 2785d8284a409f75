// Stand-in for the Unity engine's CapsuleCollider, upright, bounded by its box.
using System;

namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 middle = transform.position + center;
            var half = new Vector3(radius, Math.Max(height / 2f, radius), radius);
            return (middle - half, middle + half);
        }
    }
}
