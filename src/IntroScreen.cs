/*
 * Holds the player still behind an intro canvas until a short left click, then hides the canvas
 * and turns the movement controllers back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroScreen : MonoBehaviour {

	public Canvas introCanvas;
		
	public GameObject introPanel;
    public GameObject newPlayer;
	private float clickStart;

	// Use this for initialization
	void Start () {
		introCanvas.enabled = true;
		introPanel.SetActive (true);
		newPlayer.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
        newPlayer.GetComponentInChildren<CharacterController>().enabled = false;  //ensure player doesn't move


	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
					
            clickStart = 0f;
            clickStart = Time.time;
        }

		// Only a press released within 0.2 seconds counts, e.g. down at 3.00 and up at 3.15;
		// longer holds are ignored.
		if(Input.GetMouseButtonUp(0) && Time.time - clickStart < 0.2){
			clickStart = 0f;
			if (introCanvas.enabled == true){
				introCanvas.enabled = false;
				newPlayer.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = true;
                newPlayer.GetComponentInChildren<CharacterController>().enabled = true;  //allow player to move

			}
		}
	}
}
