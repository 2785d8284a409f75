// Stand-in for the Unity engine's Rigidbody: moves go straight to the transform; there is no simulation.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }

        public void MoveRotation(Quaternion rotation)
        {
            transform.rotation = rotation;
        }

        public void AddForce(Vector3 force)
        {
        }
    }
}
