// Stand-in for the Unity engine's BoxCollider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Ignores rotation and scale, which Unity's box follows.
        /// </summary>
        internal override (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 middle = transform.position + center;
            return (middle - size / 2f, middle + size / 2f);
        }
    }
}
