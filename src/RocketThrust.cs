/*
 * Drives a 2D physics rocket each physics step. Thrust always points from the rocket toward its
 * first child. While the left button is held, the cursor's side of the rocket picks the spin sign,
 * which is kept after release. Horizontal mouse motion sets the spin rate, then velocity is
 * clamped to limits chosen by tilt.
 */
using UnityEngine;

public class RocketThrust : MonoBehaviour
{
    
    private Rigidbody2D myRigidBody2D;
    private Vector2 mousePosition;

    public float turnThrustMultiplier = 0.1f;
    public float rocketUpSpeed = 1f;

    private Vector2[] velocityVector = new Vector2[2];

    public float generalSpeedMultiplier = 1f;

    private bool goRight;
    private int i;
    private Vector3 relativeVelocityVector;

    private float rotationAngle;
    private float rotationEulerAngles;
    private Vector3 netForce;

    private float velocityX;
    private float velocityY;

    private void Awake()
    {
        myRigidBody2D = GetComponent<Rigidbody2D>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Moves the center of mass 0.2 units below the pivot, which changes how the body responds
        // to the applied forces.
        myRigidBody2D.centerOfMass = new Vector2(0,-0.2f);
        myRigidBody2D.velocity = Vector2.up*rocketUpSpeed; //There is no need to "force" rocket with same velocity that it has at the start each frame.
    }

    private void FixedUpdate()
    {
        rotationAngle = transform.rotation.z;
        // Euler z lies in 0 to 360, so a slight tilt past upright reads near 360 rather than
        // negative, as the bands below expect.
        rotationEulerAngles = transform.rotation.eulerAngles.z;

        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Unit vector toward the first child, so thrust turns with the body; GetChild(0) throws if
        // there is no child.
        netForce = (transform.GetChild(0).transform.position - transform.position).normalized;
        /*Make X and Y axes local so drone can rotate*/
        
        //Right and left handed torque
        if (Input.GetMouseButton(0))
        {
            // Cursor left of the rocket means a positive spin sign plus a 0.2 rightward push added
            // to the thrust of 5.
            if ((mousePosition.x - transform.position.x) < 0)
            {
                goRight = false;
                // Spin is set, not added, each physics step and scales with its deltaTime.
                myRigidBody2D.angularVelocity = Input.GetAxis("MouseHorizontal") * Time.deltaTime * turnThrustMultiplier;
                myRigidBody2D.AddForce(new Vector2(netForce.x * 5f,netForce.y*5f) + (Vector2.right / 5f));
            }
            else
            {
                goRight = true;
                myRigidBody2D.angularVelocity = -(Input.GetAxis("MouseHorizontal") * Time.deltaTime * turnThrustMultiplier);
                myRigidBody2D.AddForce(new Vector2(netForce.x * 5f, netForce.y * 5f) + (Vector2.left / 5f));
            }
        }

        else
        {
            myRigidBody2D.AddForce(new Vector2(netForce.x * 5f, netForce.y * 5f));
            // Without a click, the sign from the last click still applies.
            if (goRight == true)
            {
                myRigidBody2D.angularVelocity = -(Input.GetAxis("MouseHorizontal") * Time.deltaTime * turnThrustMultiplier);
            }
            else
            {
                myRigidBody2D.angularVelocity = Input.GetAxis("MouseHorizontal") * Time.deltaTime * turnThrustMultiplier;
            }
        }

        // Bands are tested in order and the first match wins: 20 degrees gives x 1.1, y 2.1; 300
        // gives x 1.8, y 1.55; 100 gives x 2.25, y 1.3.
        if (rotationEulerAngles >= 330 || rotationEulerAngles <= 30)
        {
            // The multiplier applies after clamping, so values above 1 let speed exceed these
            // limits.
            myRigidBody2D.velocity = new Vector2(Mathf.Clamp(myRigidBody2D.velocity.x, -1.1f, 1.1f), Mathf.Clamp(myRigidBody2D.velocity.y, -2.1f, 2.1f)) * generalSpeedMultiplier;

        }
        else if (rotationEulerAngles >= 280 || rotationEulerAngles <= 80)
        {
            myRigidBody2D.velocity = new Vector2(Mathf.Clamp(myRigidBody2D.velocity.x, -1.8f, 1.8f), Mathf.Clamp(myRigidBody2D.velocity.y, -1.55f, 1.55f)) * generalSpeedMultiplier;
        }
        else if (rotationEulerAngles >= 245 || rotationEulerAngles <= 115)
        {
            myRigidBody2D.velocity = new Vector2(Mathf.Clamp(myRigidBody2D.velocity.x, -2.25f, 2.25f), Mathf.Clamp(myRigidBody2D.velocity.y, -1.3f, 1.3f)) * generalSpeedMultiplier;
        }
        else
        {
            myRigidBody2D.velocity = new Vector2(Mathf.Clamp(myRigidBody2D.velocity.x, -1.8f, 1.8f), Mathf.Clamp(myRigidBody2D.velocity.y, -1.3f, 1.3f)) * generalSpeedMultiplier;
        }

        // Slots 0 and 1 take the position on successive steps, and the third step only resets i.
        if (i >= 2)
        {
            i = 0;
        }
        else
        {
            velocityVector[i] = transform.position;
            i++;
            
        }
        
    }
}
