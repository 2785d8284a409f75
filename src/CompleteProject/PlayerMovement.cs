using UnityEngine;

namespace CompleteProject
{
    public class PlayerMovement : MonoBehaviour
    {
        public float speed = 6f;            // The speed that the player will move at.


        private Vector3 movement;                   // The vector to store the direction of the player's movement.
        private Rigidbody playerRigidbody;          // Reference to the player's rigidbody.

        void Awake()
        {
            // Set up references.
            playerRigidbody = GetComponent<Rigidbody>();
        }


        /// <summary>
        /// The Horizontal1 and Vertical1 axes must exist in the Input Manager. This version drives
        /// no walk animation.
        /// </summary>
        void FixedUpdate()
        {
            // Store the input axes.
            float h = Input.GetAxisRaw("Horizontal1");
            float v = Input.GetAxisRaw("Vertical1");

            // Move the player around the scene.
            Move(h, v);

            // Turn the player to face the mouse cursor.
            Turning();
        }


        void Move(float h, float v)
        {
            // Set the movement vector based on the axis input.
            movement.Set(h, 0f, v);

            // Normalise the movement vector and make it proportional to the speed per second.
            movement = movement.normalized * speed * Time.deltaTime;

            // Move the player to it's current position plus the movement.
            playerRigidbody.MovePosition(transform.position + movement);
        }


        /// <summary>
        /// Aims from the raw Mouse X and Mouse Y axes instead of a cursor raycast. With both at
        /// zero the last rotation stays, since a zero vector has no look direction.
        /// </summary>
        void Turning()
        {
            Vector3 targetPoint = new Vector3(Input.GetAxisRaw("Mouse X"), 0f, Input.GetAxisRaw("Mouse Y"));
            if (targetPoint != Vector3.zero)
            {
                Vector3 playerToTarget = (transform.position + targetPoint) - transform.position;
                playerToTarget.y = 0f;

                Quaternion newRotation = Quaternion.LookRotation(playerToTarget);

                playerRigidbody.MoveRotation(newRotation);
            }
        }
    }

}
