/*
 * Shows a GPS readout and a running clock in a UI Text, rebuilding the string every frame. The
 * clock counts seconds and rolls them into minutes as m:ss, while coordinates and distance are
 * sampled only every two seconds from the tracked and player transforms.
 */
using UnityEngine;
using UnityEngine.UI;

public class GpsText : MonoBehaviour {

	public Transform tracked;
	private string coordinates;

	public float fakenorthing;
	public float fakeeasting;
	private float eastings;
	private float northings;
	public float eoffset;
	public float noffset;
	private float travelled;
	private float distanceTravelled;
	private Vector3 lastPosition;
	public Transform player;
	private float sec;
	int intsec;
	string textSec;
	int minutes;
	string seconds;
	string time;
	int gpstime;
	float gpsec;
	float coordsx;
	float coordsy;
	float coordsz;
	string cox;
	string coy;
	string coz;
	public GameObject CoordText;

	// Use this for initialization
	void Start () {
		lastPosition = player.position;
	}
	
	// Update is called once per frame
	void Update () {

		sec = sec + Time.deltaTime;
		intsec = (int)sec;
		gpsec = gpsec + Time.deltaTime;
		gpstime = (int) gpsec;
		textSec = intsec.ToString ();

		if (intsec < 10) {
			seconds = "0" + textSec;
		} else {
			seconds = textSec;
		}

		// Until the first two-second sample, cox, coy and coz are null and appear blank in the
		// text.
		if (gpstime >= 2 ){
			coordsx = Mathf.Round (tracked.position.x);
			coordsy = Mathf.Round (tracked.position.y - 2);
			coordsz = Mathf.Round (tracked.position.z);

			eastings = fakeeasting + coordsx + eoffset;
			// Below 5000, fakeeasting is dropped: x of 1234.6 rounds to 1235 and with eoffset 100
			// gives 1335.
			if (coordsx < 5000){
				eastings = coordsx + eoffset;
			}
			northings = fakenorthing + coordsz + noffset;

			cox = eastings.ToString ();
			coy = coordsy.ToString ();
			coz = northings.ToString ();
			// Distance adds the straight line between samples taken two seconds apart.
			distanceTravelled += Vector3.Distance(player.position, lastPosition);
			lastPosition = player.position;
			gpsec = 0;
		}

		if (intsec >= 60) {
			minutes++;
			sec = 0;
			seconds = "00";
		}

		time = minutes + ":" + seconds;
		travelled = Mathf.Round (distanceTravelled); 
		coordinates = " GPS: \n \n Eastings: " + cox + " \n Northings: " + coz + " \n Elev: " + coy + " m\n \n Time Elapsed: " + time;
		CoordText.GetComponent<Text> ().text = coordinates;
	}
}
