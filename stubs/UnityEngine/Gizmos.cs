// Stand-in for the Unity engine's Gizmos: editor drawing, which has nothing to draw on here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
