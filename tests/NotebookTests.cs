/*
 * Clicks through the built field trip to open the notebook on the outcrops and the photo stop. The
 * tests check which panel shows, the text copied from each spreadsheet row, whether the player can
 * still walk, the cursor, and how often the notebook's sound plays. The last two tests call the
 * spreadsheet loader and CsvParser2 directly.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class NotebookTests
{
	// Starts the trip, dismisses the intro, runs the commands and clicks at the screen point.
	static Host ClickAt(string point, params string[] before)
	{
		Host host = Trip.Start("down 0", "up 0");
		Trip.Run(host, before);
		Trip.Run(host, "mouse " + point, "down 0", "up 0");
		return host;
	}

	static string TextOf(GameObject o)
	{
		return o.GetComponent<Text>().text;
	}

	[Fact]
	public void ShortClickOnAnOutcropOpensItsRowAndTheNextOneClosesIt()
	{
		// Screen x 300 bends the ray about 3 units left by the near face at z 305.5. That puts it
		// at x ≈ 1197, inside outcrop 1, which spans 1196 to 1198.
		Host host = ClickAt("300 360");
		NotebookCreate notebook = Trip.Get<NotebookCreate>("Notebook");
		Assert.True(notebook.notebookCanvas.enabled);
		Assert.True(notebook.Panel.activeSelf);
		Assert.False(notebook.photoPanel.activeSelf);
		Assert.Equal("Outcrop 1", TextOf(notebook.outcropNameText));
		Assert.Equal("<b>OUTCROP DESCRIPTION :</b> Grey slate with thin sandstone beds, steeply dipping", TextOf(notebook.outcropDescText));
		Assert.Equal("<b>NOTES :</b> Cleavage cuts the bedding at a high angle; \"pencil\" fracturing near the fold hinge.", TextOf(notebook.summaryText));
		Assert.Equal("Bedding : 040/30 SE", TextOf(notebook.beddingText));
		Assert.Equal("Cleavage : 060/80 NW", TextOf(notebook.cleavageText));
		Assert.Equal("B/C lineation : 15 towards 060", TextOf(notebook.lineationText));
		Assert.Equal("Figure 1: cleavage refracting through a sandstone bed", TextOf(notebook.outcropImageTextText));
		Assert.Equal("outcrop 1 sketch", notebook.outcropTextureImage.GetComponent<Image>().sprite.name);
		// Opening an outcrop freezes the player, frees the cursor and plays the sound once. The
		// photo-stop test expects none of this.
		Assert.False(Trip.Get<FirstPersonController>("Player").enabled);
		Assert.False(Trip.Get<CharacterController>("Player").enabled);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Assert.Equal(1, notebook.GetComponent<AudioSource>().timesPlayed);

		Trip.Run(host, "down 0", "up 0");
		Assert.False(notebook.notebookCanvas.enabled);
		Assert.True(Trip.Walks());
	}

	[Fact]
	public void EmptyCellsAndAMissingSpriteHideTheirLines()
	{
		// 980 mirrors 300 about the centre at 640, so the ray meets outcrop 2 at x ≈ 1203.
		ClickAt("980 360");
		NotebookCreate notebook = Trip.Get<NotebookCreate>("Notebook");
		Assert.Equal("Outcrop 2", TextOf(notebook.outcropNameText));
		Assert.True(notebook.beddingText.GetComponent<Text>().enabled);
		Assert.False(notebook.cleavageText.GetComponent<Text>().enabled);
		Assert.False(notebook.lineationText.GetComponent<Text>().enabled);
		Assert.False(notebook.outcropImageTextText.GetComponent<Text>().enabled);
		Assert.False(notebook.outcropTextureImage.GetComponent<Image>().enabled);
	}

	[Fact]
	public void PhotoStopsUseThePhotoPanelAndLeaveThePlayerFree()
	{
		// At screen y 160 the ray has dropped to about y 0.24 by z 305.5, onto the photo stop.
		ClickAt("640 160");
		NotebookCreate notebook = Trip.Get<NotebookCreate>("Notebook");
		Assert.True(notebook.notebookCanvas.enabled);
		Assert.True(notebook.photoPanel.activeSelf);
		Assert.False(notebook.Panel.activeSelf);
		Assert.Equal("Photo Stop 1", TextOf(notebook.photoNameText));
		Assert.Equal("Looking north along the valley, to the quartzite ridge", TextOf(notebook.photoCaptionText));
		Assert.Equal("valley photo", notebook.photoImageImage.GetComponent<Image>().sprite.name);
		Assert.True(Trip.Walks());
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.Equal(0, notebook.GetComponent<AudioSource>().timesPlayed);
	}

	[Fact]
	public void TheGroundAndFarOutcropsOpenNothing()
	{
		// The console is swapped for a StringWriter to catch the message logged for the ground,
		// then put back.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		// Screen y 50 points steeply down and meets the ground's top at about z 304, before the
		// photo stop's near face.
		ClickAt("640 50");
		Console.SetOut(console);
		Assert.Contains("tempObject Ground does not contain notebook text", log.ToString());
		Assert.False(Trip.Get<Canvas>("Notebook").enabled);

		// 10.5 units back, outcrop 1 is this far to the left of the screen's centre.
		ClickAt("462 360", "axis Vertical -1", "wait 0.98", "axis Vertical 0");
		// Walking back at speed 5 for 49 frames of 0.02 s moves the player 4.9 units. The ray
		// still meets outcrop 1, so the shut notebook rests on distance, not on a miss.
		Assert.False(Trip.Get<Canvas>("Notebook").enabled);
	}

	[Fact]
	public void TheSpreadsheetLoadsEachRowAndFindsItByItsFields()
	{
		Trip.Start();
		NotebookImportText csv = Trip.Get<NotebookImportText>("CSV");
		Assert.True(csv.IsLoaded());
		// Loading the same file a second time must not add rows: the count stays at three.
		csv.Load(csv.file);
		Assert.Equal(3, csv.NumRows());
		Assert.Equal("Outcrop 1", csv.GetAt(0).outcropName);
		// An index past the last row gives null.
		Assert.Null(csv.GetAt(3));
		Assert.Equal("Outcrop 2", csv.Find_bedding("120/15 S").outcropName);
		// A name must match whole, so "Outcrop" alone finds nothing.
		Assert.Null(csv.Find_outcropname("Outcrop"));
		// Outcrop 2 and the photo stop have empty cleavage cells.
		Assert.Equal(2, csv.FindAll_cleavage("").Count);
		Assert.Equal("Looking north along the valley, to the quartzite ridge", csv.Find_outcropname("Photo Stop 1").outcropImageText);
	}

	[Fact]
	public void CsvParserSplitsRowsAndFieldsOutsideQuotesOnly()
	{
		// A CRLF ends the first row. The quoted field keeps its comma, its line break and its
		// doubled quotes as one, and the final LF adds no empty row.
		string[][] rows = CsvParser2.Parse("a,,b\r\n\"c, \"\"d\"\"\ne\",f\n");
		Assert.Equal(2, rows.Length);
		Assert.Equal(new[] { "a", "", "b" }, rows[0]);
		Assert.Equal(new[] { "c, \"d\"\ne", "f" }, rows[1]);
		// A trailing comma leaves an empty last field.
		Assert.Equal(new[] { "g", "" }, CsvParser2.Parse("g,")[0]);
	}
}
