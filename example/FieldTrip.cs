// The field-trip scene, built in code as the editor's inspector wired it: every script of src/ on
// its object with its fields joined. There is no art: sprites and textures are blank placeholders.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class FieldTrip
{
	/// <summary>
	/// Runs once per scene, from the Host constructor after Scene.New. Objects are made in the
	/// order the host later starts, updates and shows them, so moving a block changes which
	/// script's Start and Update run first in each frame.
	/// </summary>
	public static void Build()
	{
		// Built first, so its script is the first to Start in the opening frame.
		GameObject csv = new GameObject("CSV");
		// The spreadsheet is read from outcrops.csv beside the program. If the file is missing,
		// File.ReadAllText throws and neither Build nor the Host constructor finishes.
		string spreadsheet = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "outcrops.csv"));
		csv.AddComponent<NotebookImportText>().file = new TextAsset(spreadsheet) { name = "outcrops" };

		// The player stands at (1200, 2, 300) facing +z, so its camera sits 2 units above the
		// ground's top face at y 0 and 5.5 units from the outcrops' near faces at z 305.5.
		GameObject player = Place("Player", 1200, 2, 300);
		player.AddComponent<FirstPersonController>();
		player.AddComponent<CharacterController>();
		Camera playerCamera = player.AddComponent<Camera>();

		// An outcrop for each spreadsheet row, named as its outcropName, 6 units in front of the
		// player: two to each side and the photo stop low in the middle.
		GameObject outcrop1 = Solid("Outcrop 1", 1197, 1.5f, 306, new Vector3(2, 3, 1));
		// Only outcrop 1 and the photo stop get a sprite. Outcrop 2 has none, and the tests expect
		// its picture to be hidden.
		outcrop1.AddComponent<NotebookText>().photoTexture = new Sprite { name = "outcrop 1 sketch" };
		Solid("Outcrop 2", 1203, 1.5f, 306, new Vector3(2, 3, 1)).AddComponent<NotebookText>();
		// The photo stop spans y 0 to 0.5, below the line of sight at the screen's centre, so only
		// a click low on the screen meets it.
		GameObject photoStop = Solid("Photo Stop 1", 1200, 0.25f, 306, new Vector3(1, 0.5f, 1));
		photoStop.AddComponent<NotebookText>().photoTexture = new Sprite { name = "valley photo" };
		// A slab 1000 wide whose top face is at y 0, under everything else.
		Solid("Ground", 1200, -0.5f, 300, new Vector3(1000, 1, 1000));

		GameObject orbit = Place("OrbitCam", 1200, 4, 296);
		Camera orbitCamera = orbit.AddComponent<Camera>();
		// Outcrop 1 is the only object given to rotateonmouse as its target.
		orbit.AddComponent<rotateonmouse>().target = outcrop1.transform;

		GameObject fly = Place("FlyCam", 1200, 10, 290);
		Camera flyCamera = fly.AddComponent<Camera>();
		fly.AddComponent<FlyCam>().player = player.transform;

		// Starts before the intro screen, which then freezes the player that camera 2 lets walk.
		CamSwitch cameras = new GameObject("Cameras").AddComponent<CamSwitch>();
		cameras.camera1 = orbitCamera;
		cameras.camera2 = playerCamera;
		cameras.camera3 = flyCamera;
		cameras.person = player;
		// The value 2 matches the slot camera2, which holds the player's camera.
		cameras.startCamera = 2;

		GameObject intro = new GameObject("Intro");
		IntroScreen introScreen = intro.AddComponent<IntroScreen>();
		introScreen.introCanvas = intro.AddComponent<Canvas>();
		introScreen.introPanel = Label("IntroPanel", intro);
		introScreen.introPanel.GetComponent<Text>().text = "Welcome to the field trip. Click to start.";
		introScreen.newPlayer = player;

		GameObject compass = new GameObject("Compass");
		CompassPlayer compassPlayer = compass.AddComponent<CompassPlayer>();
		compassPlayer.compass = compass.AddComponent<Canvas>();
		GameObject face = new GameObject("CompassFace");
		// Adding the RectTransform replaces the face's Transform, so the parent is set only
		// afterwards. Set first, it would stay on the discarded Transform.
		compassPlayer.compassFace = face.AddComponent<RectTransform>();
		face.transform.parent = compass.transform;
		compassPlayer.player = player;

		GameObject gps = new GameObject("GPS");
		GpsText gpsText = gps.AddComponent<GpsText>();
		// With these offsets the tests expect Eastings 1500 (x 1200 + 300) and Northings 800500
		// (800000 + z 300 + 200).
		gpsText.tracked = player.transform;
		gpsText.player = player.transform;
		gpsText.CoordText = Label("CoordText", gps);
		gpsText.fakeeasting = 250000;
		gpsText.fakenorthing = 800000;
		gpsText.eoffset = 300;
		gpsText.noffset = 200;

		GameObject hand = new GameObject("Hand");
		// Declaring both bool parameters lets Host.Show list gpsUp and gpsDown with their values.
		hand.AddComponent<Animator>().parameters = new AnimatorControllerParameter[] {
			new AnimatorControllerParameter { name = "gpsUp" }, new AnimatorControllerParameter { name = "gpsDown" } };
		GPSReveal reveal = hand.AddComponent<GPSReveal>();
		reveal.GPSHandUp = new AnimationClip { name = "GPSHandUp" };
		reveal.GPSHandDown = new AnimationClip { name = "GPSHandDown" };

		GameObject notebook = new GameObject("Notebook");
		NotebookCreate create = notebook.AddComponent<NotebookCreate>();
		notebook.AddComponent<AudioSource>();
		create.notebookCanvas = notebook.AddComponent<Canvas>();
		create.newPlayer = player;
		create.Panel = Child("OutcropPanel", notebook);
		create.outcropNameText = Label("OutcropName", create.Panel);
		create.outcropDescText = Label("OutcropDesc", create.Panel);
		create.summaryText = Label("Summary", create.Panel);
		create.beddingText = Label("Bedding", create.Panel);
		create.cleavageText = Label("Cleavage", create.Panel);
		create.lineationText = Label("Lineation", create.Panel);
		create.outcropImageTextText = Label("OutcropImageText", create.Panel);
		// Made with Child rather than Label, so the picture holders carry an Image and no Text.
		create.outcropTextureImage = Child("OutcropImage", create.Panel);
		create.outcropTextureImage.AddComponent<Image>();
		create.photoPanel = Child("PhotoPanel", notebook);
		create.photoNameText = Label("PhotoName", create.photoPanel);
		create.photoCaptionText = Label("PhotoCaption", create.photoPanel);
		create.photoImageImage = Child("PhotoImage", create.photoPanel);
		create.photoImageImage.AddComponent<Image>();

		GameObject jet = new GameObject("Jet");
		jet.AddComponent<RandomJet>();
		jet.AddComponent<AudioSource>();

		// The model has no collider, so clicks never stop on it.
		GameObject model = Place("OutcropModel", 1210, 1.5f, 310);
		model.AddComponent<Renderer>();
		// Ten blank textures, "texture 0" to "texture 9", so Show can name whichever one the
		// renderer holds.
		Texture[] textures = new Texture[10];
		for (int i = 0; i < textures.Length; i++)
			textures[i] = new Texture { name = "texture " + i };
		model.AddComponent<TextureAnimation>().textureSequence = textures;
	}

	/// <summary>
	/// Sets a world-space position. The rotation stays the identity, so the object faces +z.
	/// </summary>
	static GameObject Place(string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Adds a box collider of this size centred on the position. Objects without one are never hit
	/// by Physics.Raycast.
	/// </summary>
	static GameObject Solid(string name, float x, float y, float z, Vector3 size)
	{
		GameObject o = Place(name, x, y, z);
		o.AddComponent<Collider>().size = size;
		return o;
	}

	/// <summary>
	/// The parent only groups: the child's position is not moved with it.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>
	/// The Text starts with null text, which Show prints as an empty string.
	/// </summary>
	static GameObject Label(string name, GameObject parent)
	{
		GameObject o = Child(name, parent);
		o.AddComponent<Text>();
		return o;
	}
}
