using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

    public float zoomSpeed;
    public bool zooming = false;

    public float speed = 6f;            // The speed that the player will move at.

    private Vector3 movement;                   // The vector to store the direction of the player's movement.     
    private Animator anim;                      // Reference to the animator component.
    private Rigidbody playerRigidbody;          // Reference to the player's rigidbody.
    /// <summary>
    /// If no layer is named Floor, the mask is empty and the cursor raycast never hits anything.
    /// </summary>
    private int floorMask;                      // A layer mask so that a ray can be cast just at gameobjects on the floor layer.
    private float camRayLength = 100f;          // The length of the ray from the camera into the scene.
    public Camera zoomcamera;
    void Update()
    {
    }

    void Awake()
    {
        // Create a layer mask for the floor layer.
        floorMask = LayerMask.GetMask("Floor");

        // Set up references.
        anim = GetComponent<Animator>();
        playerRigidbody = GetComponent<Rigidbody>();
    }


    /// <summary>
    /// Movement and rotation go through the Rigidbody in FixedUpdate, so they stay in step with
    /// physics.
    /// </summary>
    void FixedUpdate()
    {
        // Store the input axes.
        float h = Input.GetAxisRaw("Horizontal");
        float v = Input.GetAxisRaw("Vertical");

        // Move the player around the scene.
        Move(h, v);

        // Turn the player to face the mouse cursor.
        Turning();

        // Animate the player.
        Animating(h, v);
    }


    /// <summary>
    /// Normalising keeps diagonal input as fast as straight input. (1,0,1) becomes length 1, so at
    /// speed 6 the player covers 6 units per second in any direction.
    /// </summary>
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
    /// The player turns only when the cursor ray hits the floor layer within camRayLength;
    /// otherwise the previous rotation stays. Zeroing y keeps the player upright.
    /// </summary>
    void Turning()
    {
        // Create a ray from the mouse cursor on screen in the direction of the camera.
        Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Create a RaycastHit variable to store information about what was hit by the ray.
        RaycastHit floorHit;

        // Perform the raycast and if it hits something on the floor layer...
        if (Physics.Raycast(camRay, out floorHit, camRayLength, floorMask))
        {
            // Create a vector from the player to the point on the floor the raycast from the mouse hit.
            Vector3 playerToMouse = floorHit.point - transform.position;

            // Ensure the vector is entirely along the floor plane.
            playerToMouse.y = 0f;

            // Create a quaternion (rotation) based on looking down the vector from the player to the mouse.
            Quaternion newRotation = Quaternion.LookRotation(playerToMouse);

            // Set the player's rotation to this new rotation.
            playerRigidbody.MoveRotation(newRotation);
        }
    }


    /// <summary>
    /// Raw axes have no smoothing, so walking stops in the same frame the input returns to zero.
    /// </summary>
    void Animating(float h, float v)
    {
        // Create a boolean that is true if either of the input axes is non-zero.
        bool walking = h != 0f || v != 0f;

        // Tell the animator whether or not the player is walking.
        anim.SetBool("IsWalking", walking);
    }
}
