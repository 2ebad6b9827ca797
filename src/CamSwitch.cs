/*
 * Switches the view between three cameras by enabling one of them, first from startCamera at Start
 * and then from the O, P and F keys. Only the second camera also turns the person's movement
 * controllers on; the first and third turn them off.
 */
using UnityEngine;

public class CamSwitch : MonoBehaviour
{
	public Camera camera1;
	public Camera camera2;
	public Camera camera3;

	public GameObject person;

	public int startCamera = 1; 

	/// <summary>
	/// A startCamera outside 1 to 3 matches no branch, so every camera keeps its scene state.
	/// </summary>
	void Start()
	{
		if (startCamera == 1){
			camera1.enabled = true;
			camera2.enabled = false;
			camera3.enabled = false;
			personToggle(false);
			}

		if (startCamera == 2){
			camera1.enabled = false;
			camera2.enabled = true;
			camera3.enabled = false;
			personToggle(true);
			}

		if (startCamera == 3){
			camera1.enabled = false;
			camera2.enabled = false;
			camera3.enabled = true;
			personToggle(false);
			}
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown ("o")) {
			startCamera = 1;
			camera1.enabled = true;
			camera2.enabled = false;
			camera3.enabled = false;
			personToggle(false);
			}

		if (Input.GetKeyDown ("p")) {
			startCamera = 2;
			camera1.enabled = false;
			camera2.enabled = true;
			camera3.enabled = false;
			personToggle(true);
			}

		if (Input.GetKeyDown ("f")) {
			startCamera = 3;
			camera1.enabled = false;
			camera2.enabled = false;
			camera3.enabled = true;
			personToggle(false);
			}
	}

	void personToggle(bool toggle){
		// Both controllers are toggled only when the person has a CharacterController; otherwise
		// the call changes nothing.
		if (person.GetComponent<CharacterController>()){
			person.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = toggle;
			person.GetComponent<CharacterController>().enabled = toggle;
		}
		}
}
