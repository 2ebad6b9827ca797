// Stand-in for the Standard Assets first-person controller, not the asset itself: while enabled it
// walks its object with the Horizontal and Vertical axes and turns it with Mouse X, at fixed speeds.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	public class FirstPersonController : MonoBehaviour
	{
		public float walkSpeed = 5;
		public float turnSpeed = 90;

		void Update()
		{
			transform.rotation = transform.rotation * Quaternion.AngleAxis(Input.GetAxis("Mouse X") * turnSpeed * Time.deltaTime, Vector3.up);
			transform.position += transform.forward * (Input.GetAxis("Vertical") * walkSpeed * Time.deltaTime);
			transform.position += transform.right * (Input.GetAxis("Horizontal") * walkSpeed * Time.deltaTime);
		}
	}
}
