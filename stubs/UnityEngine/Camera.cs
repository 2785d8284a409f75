// Stand-in for the Unity engine's Camera: a perspective camera of a fixed screen, renders nothing.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public int pixelWidth { get { return 800; } }
        public int pixelHeight { get { return 600; } }

        /// <summary>
        /// The enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return Engine.Live<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        /// <summary>
        /// The ray from the camera through a screen pixel, with a vertical field of view of 60 degrees.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float spread = MathF.Tan(MathF.PI / 6f);
            float x = (position.x / pixelWidth * 2f - 1f) * spread * pixelWidth / pixelHeight;
            float y = (position.y / pixelHeight * 2f - 1f) * spread;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }
}
