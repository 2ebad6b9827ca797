/*
 * Flies the object it is on as a free camera: the mouse turns it, the movement axes push it along
 * its own forward and right, Q and E raise and lower it, and holding Shift or Ctrl scales speed.
 * The cursor is locked at Start and the End key releases it.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {

	private float rotationX;
	private float rotationY;
	public float cameraSensitivity = 90;
	public float climbSpeed = 4;
	public float normalMoveSpeed = 10;
	public float slowMoveFactor = 0.25f;
	public float fastMoveFactor = 3;

	public Transform player;

	void Start () {
		Cursor.lockState = CursorLockMode.Locked;
	}

	// Update is called once per frame
	void Update () {

			rotationX += Input.GetAxis("Mouse X") * cameraSensitivity * Time.deltaTime;
			rotationY += Input.GetAxis("Mouse Y") * cameraSensitivity * Time.deltaTime;
			// Pitch is capped at ±90 degrees so the view cannot tip past straight up or down,
			// while yaw grows without limit.
			rotationY = Mathf.Clamp (rotationY, -90, 90);

			transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
			// Yaw about world up is applied first and pitch after it, so pitch tilts around the
			// already-turned side axis.
			transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);

		if (Input.GetKey(KeyCode.LeftShift)||Input.GetKey(KeyCode.RightShift))
        {
            // With defaults, Shift gives 10 × 3 = 30 units per second and Ctrl below gives 10 ×
            // 0.25 = 2.5; Shift wins if both are held.
            transform.position += transform.forward * (normalMoveSpeed * fastMoveFactor) * Input.GetAxis("Vertical") * Time.deltaTime;
            transform.position += transform.right * (normalMoveSpeed * fastMoveFactor) * Input.GetAxis("Horizontal") * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
        {
            transform.position += transform.forward * (normalMoveSpeed * slowMoveFactor) * Input.GetAxis("Vertical") * Time.deltaTime;
            transform.position += transform.right * (normalMoveSpeed * slowMoveFactor) * Input.GetAxis("Horizontal") * Time.deltaTime;
        }
		else
		{
			transform.position += transform.forward * normalMoveSpeed * Input.GetAxis("Vertical") * Time.deltaTime;
			transform.position += transform.right * normalMoveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
		}

        if (Input.GetKey (KeyCode.Q))
        {
            transform.position += transform.up * climbSpeed * Time.deltaTime;
        }
        if (Input.GetKey (KeyCode.E))
        {
            transform.position -= transform.up * climbSpeed * Time.deltaTime;
        }

		if (Input.GetKeyDown(KeyCode.End)){
			Cursor.lockState = CursorLockMode.None;
		}


	}
}
