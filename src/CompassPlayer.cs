/*
 * Turns the compass face each frame to match the player's heading about the vertical axis, and the
 * C key shows or hides the compass canvas, which starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompassPlayer : MonoBehaviour {

	public Canvas compass;
	public RectTransform compassFace;
	private float yRotation;
	public GameObject player;

	void Start(){
		compass.enabled = false;
	}

	void Update () {

		yRotation = player.transform.eulerAngles.y;
		compassFace.transform.rotation = Quaternion.Euler (0f, 0f, yRotation);

		// c - compass on off
		if (Input.GetKeyDown (KeyCode.C))
		{
			if (compass.enabled == true){
			compass.enabled = false;
			}
			else
			{
				compass.enabled = true;
			}
		}
	}
}
