/*
 * Opens a field notebook for objects the player clicks. A short left click either closes an open
 * notebook and restores movement, or casts a ray from the main camera through the mouse and hands
 * the hit object to notebookDisplay. That method needs a NotebookText on the object, reads its row
 * from the NotebookImportText on the object named CSV by matching the object's name, and fills
 * either a photo panel or an outcrop panel. The outcrop panel freezes the player, frees the cursor
 * and plays a sound; the photo panel leaves movement on.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotebookCreate : MonoBehaviour {

	public Canvas notebookCanvas;

	public GameObject photoPanel;
	public GameObject Panel;
    public GameObject newPlayer;

	/// <summary>
	/// Set by the raycast in Update and read by notebookDisplay, so it must hold an object before
	/// that public method is called.
	/// </summary>
	private GameObject tempObject;
	private AudioSource audioFile;
	public float hitDistance = 10;  //raycast hit distance

	//notebook text and image content variables
	private string outcropName;
	private string photoName;
	private string outcropDesc;
	private string summary;
	private string outcropImageText;
	private string bedding;
	private string cleavage;
	private string lineation;
	private Sprite outcropTexture;

    //text and image content placement variables
	public GameObject outcropNameText;
	private Text outcropNameContent;

	public GameObject photoNameText;
	private Text photoNameContent;

	public GameObject outcropDescText;
	private Text outcropDescContent;

	public GameObject photoCaptionText;
	private Text photoCaptionContent;

	public GameObject summaryText;
	private Text summaryContent;

	public GameObject outcropImageTextText;
	private Text outcropImageTextContent;

	public GameObject beddingText;
	private Text beddingContent;

	public GameObject cleavageText;
	private Text cleavageContent;

	public GameObject lineationText;
	private Text lineationContent;

	public GameObject outcropTextureImage;
	private Sprite outcropTextureContent;

	public GameObject photoImageImage;
	private Sprite photoImageContent;

	/// <summary>
	/// Time.time of the last left-button press, used to tell short clicks from holds.
	/// </summary>
	private float clickStart = 0;

	// Use this for initialization
	void Start () {
		notebookCanvas.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)){
					
            clickStart = 0f;
            clickStart = Time.time;
        }

		// A click counts only when released within 0.2 seconds of its press.
		if(Input.GetMouseButtonUp(0) && Time.time - clickStart < 0.2){
			clickStart = 0f;
			// With the notebook already open, a click only closes it and does not open another
			// object in the same click.
			if (notebookCanvas.enabled == true){
				notebookCanvas.enabled = false;
				newPlayer.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = true;
                newPlayer.GetComponentInChildren<CharacterController>().enabled = true;

			}else
			{

				// A miss, or a hit farther than hitDistance, leaves the notebook closed.
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

				if (Physics.Raycast (ray, out hit, hitDistance)){ //shoots a ray from camera that is hitDistance long, hit is returned()
					tempObject = hit.transform.gameObject; //the game object that was hit


					notebookDisplay();
				}

		}

		}	
		}

	public void notebookDisplay(){

		// Objects without NotebookText on themselves or their children are logged and ignored.
		if (tempObject.GetComponentInChildren<NotebookText>() == null){
			Debug.Log("tempObject " + tempObject + " does not contain notebook text");
			return;
			}

		if (tempObject.GetComponentInChildren<NotebookText>() != null){

			// Each field repeats the lookup by exact name match; a NotebookText object whose name
			// matches no first-column row makes Find_outcropname return null, and reading its
			// fields then throws.
			outcropName = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).outcropName;
			photoName = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).outcropName;
			outcropDesc = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).outcropDesc;
            outcropImageText = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).outcropImageText;
			summary = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).summary;
			bedding = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).bedding;
			cleavage = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).cleavage;
			lineation = GameObject.Find("CSV").GetComponent<NotebookImportText>().Find_outcropname(tempObject.name).lineation;
			// The picture comes from the clicked object's NotebookText, not from the CSV row.
			outcropTexture = tempObject.GetComponentInChildren<NotebookText>().photoTexture;

			// The test is case-sensitive: a row named Photo 3 opens the photo panel, photo 3 the
			// outcrop panel.
			if (outcropName.Contains("Photo")){

				photoCaptionContent = photoCaptionText.GetComponent<Text>();
				photoCaptionContent.text = outcropImageText;

				photoNameContent = photoNameText.GetComponent<Text>();
				photoNameContent.text = outcropName;

				// With no sprite the Image is disabled so the earlier sprite is not shown.
				if (outcropTexture == null){
					photoImageImage.GetComponent<Image>().enabled = false;
				}
				else
				{
					photoImageImage.GetComponent<Image>().enabled = true;
      				photoImageImage.GetComponent<Image>().sprite = outcropTexture;
      				photoImageContent = outcropTexture;
				}


				// The photo view keeps the player moving with the cursor locked; the next short
				// click closes it.
				if (notebookCanvas != null){
						notebookCanvas.enabled = true;
						photoPanel.SetActive (true);
						Panel.SetActive (false);
						newPlayer.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = true;
                		newPlayer.GetComponentInChildren<CharacterController>().enabled = true;
        				Cursor.lockState = CursorLockMode.Locked;
						Cursor.visible = true;
				}	
				return;
			}
			else
			{

				outcropDescContent = outcropDescText.GetComponent<Text>();
				// The <b> tags render bold only when rich text is on for the Text component.
				outcropDescContent.text = "<b>OUTCROP DESCRIPTION :</b> " + outcropDesc;

				outcropNameContent = outcropNameText.GetComponent<Text>();
				outcropNameContent.text = outcropName;

				summaryContent = summaryText.GetComponent<Text>();
				summaryContent.text = "<b>NOTES :</b> " + summary;

				// Bedding is always shown, even when its column is empty.
				beddingContent = beddingText.GetComponent<Text>();
				beddingContent.text = "Bedding : " + bedding;

				// Null or empty cleavage, lineation or image text hides that line instead of
				// leaving a bare label.
				if (string.IsNullOrEmpty(cleavage)){
					cleavageText.GetComponent<Text>().enabled = false;
				}
				else
				{
					cleavageText.GetComponent<Text>().enabled = true;
					cleavageContent = cleavageText.GetComponent<Text>();
					cleavageContent.text = "Cleavage : " + cleavage;
				}

				if (string.IsNullOrEmpty(lineation)){
					lineationText.GetComponent<Text>().enabled = false;
				}
				else
				{
					lineationText.GetComponent<Text>().enabled = true;
					lineationContent = lineationText.GetComponent<Text>();
					lineationContent.text = "B/C lineation : " + lineation;
				}

				if (string.IsNullOrEmpty(outcropImageText)){
					outcropImageTextText.GetComponent<Text>().enabled = false;
				}
				else
				{
					outcropImageTextText.GetComponent<Text>().enabled = true;
					outcropImageTextContent = outcropImageTextText.GetComponent<Text>();
					outcropImageTextContent.text = outcropImageText;
				}


				if (outcropTexture == null){
					outcropTextureImage.GetComponent<Image>().enabled = false;
				}
				else
				{
					outcropTextureImage.GetComponent<Image>().enabled = true;
      				outcropTextureImage.GetComponent<Image>().sprite = outcropTexture;
      				outcropTextureContent = outcropTexture;
				}

				

				// The outcrop view stops player movement and frees the cursor so the notebook can
				// be read and clicked.
				if (notebookCanvas != null){
						notebookCanvas.enabled = true;
						photoPanel.SetActive (false);
						Panel.SetActive (true);
						newPlayer.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
                		newPlayer.GetComponentInChildren<CharacterController>().enabled = false;
        				Cursor.lockState = CursorLockMode.None;
						Cursor.visible = true;

						// The sound needs an AudioSource on this same object.
						audioFile = GetComponent<AudioSource>();     
						audioFile.Play();							
				}			
			}   				
		}
	}
}
