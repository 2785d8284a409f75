// Stand-in for the Unity engine's Collider: an axis-aligned box around its object's position.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal abstract (Vector3 min, Vector3 max) Bounds();
    }
}
