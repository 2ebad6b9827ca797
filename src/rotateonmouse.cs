/*
 * Orbits this object around target in LateUpdate: left-drag builds up turning speed that decays
 * over time, the scroll wheel or a drag with both buttons changes distance, and the object is then
 * placed distance units behind target along its new rotation, facing it.
 */
using UnityEngine;

public class rotateonmouse : MonoBehaviour
{

    public Transform target;
    public float distance = 5.0f;
    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float distanceMin = .5f;
    public float distanceMax = 15f;

    private float rotationYAxis = 0.0f;
    private float rotationXAxis = 0.0f;

    /// <summary>
    /// Degrees added to yaw and pitch each frame.
    /// </summary>
    private float velocityX = 0.0f;
    private float velocityY = 0.0f;

    public float smoothTime = 2f;

    void Start()
    {

        Vector3 angles = transform.eulerAngles;
        rotationYAxis = angles.y;
        // The engine reports pitch in 0..360, so a slight upward pitch of -10 comes as 350.
        rotationXAxis = angles.x > 180f ? angles.x - 360f : angles.x;

        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    void LateUpdate()
    {

        if (target)
        {



            if (Input.GetMouseButton(0))
            {
                // With xSpeed 120 a Mouse X of 1 adds 2.4 degrees per frame of yaw speed.
                velocityX += xSpeed * Input.GetAxis("Mouse X") * 0.02f;
                velocityY += ySpeed * Input.GetAxis("Mouse Y") * 0.02f;
            }

            if (Input.GetMouseButton(0) && Input.GetMouseButton(1))
            {
                // Dragging up with both buttons shortens distance; a Mouse Y of 0.01 moves 2
                // units, kept within distanceMin to distanceMax.
                distance = Mathf.Clamp(distance - Input.GetAxis("Mouse Y") * 200f, distanceMin, distanceMax);
            }

            distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 100f, distanceMin, distanceMax);

            rotationYAxis += velocityX;
            rotationXAxis -= velocityY;

            // yMinLimit and yMaxLimit bound pitch, not yaw.
            rotationXAxis = ClampAngle(rotationXAxis, yMinLimit, yMaxLimit);

            Quaternion fromRotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
            Quaternion toRotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0);
            Quaternion rotation = toRotation;

            Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
            // With no rotation, distance 5 and target at the origin, the object sits at (0, 0, -5)
            // facing the target.
            Vector3 position = rotation * negDistance + target.position;


            transform.rotation = rotation;
            transform.position = position;

            //Auto-smooth by smoothTime, the higher the smoothTime the longer it takes to slow down
            velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);
            // A larger smoothTime raises the Lerp fraction and removes more speed per frame; at 60
            // fps and 2 it keeps about 97%.
            velocityY = Mathf.Lerp(velocityY, 0, Time.deltaTime * smoothTime);

        }
    }

    public static float ClampAngle(float angle, float min, float max)
    {
        // One wrap brings 370 to 10 before the clamp.
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }

}
