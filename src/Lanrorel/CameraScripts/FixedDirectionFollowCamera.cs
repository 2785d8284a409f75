/*
 * Keeps the camera at the world-space offset from Target captured in Start, moving it there each
 * frame with no rotation or smoothing.
 */
using UnityEngine;

namespace Lanrorel.CameraScripts
{
    [RequireComponent(typeof(Camera))]
    public class FixedDirectionFollowCamera : MonoBehaviour
    {
        public GameObject Target;
        public float CameraDistanceToTarget = 5f;
        public float CameraAngle;

        Camera CameraComponent;
        Vector3 localPosition;
        // Use this for initialization
        void Start()
        {
            CameraComponent = GetComponent<Camera>();
            localPosition = CameraComponent.transform.position - Target.transform.position;
        }

        // Update is called once per frame
        void Update()
        {
            // Only the position changes; the camera's rotation stays as set in the scene.
            transform.position = Target.transform.position + localPosition;
        }
    }
}
