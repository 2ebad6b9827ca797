/*
 * Checks the compass, the GPS readout and the GPS hand of the built field trip. The tests drive
 * the scene only through host commands and direct changes to the player's transform, then read the
 * components the scripts set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InstrumentTests
{
	[Fact]
	public void CompassShowsOnCAndTurnsItsFaceByThePlayersYaw()
	{
		Host host = Trip.Start();
		Assert.False(Trip.Get<Canvas>("Compass").enabled);

		// The yaw is set directly, before the frame in which C shows the compass. The face is
		// expected to turn by the same 90 degrees about z.
		GameObject.Find("Player").transform.rotation = Quaternion.Euler(0, 90, 0);
		host.Command("key C");
		Assert.True(Trip.Get<Canvas>("Compass").enabled);
		Assert.Equal(90, Trip.Get<CompassPlayer>("Compass").compassFace.eulerAngles.z, 2);

		host.Command("key C");
		Assert.False(Trip.Get<Canvas>("Compass").enabled);
	}

	[Fact]
	public void GpsWritesOffsetCoordinatesAndTheElapsedTime()
	{
		Trip.Start("wait 2.1");
		// After 105 frames the clock reads 0:02. Here 1500 is x 1200 plus eoffset 300, and 800500
		// is 800000 plus z 300 plus noffset 200.
		Assert.Equal(" GPS: \n \n Eastings: 1500 \n Northings: 800500 \n Elev: 0 m\n \n Time Elapsed: 0:02", Trip.Get<Text>("CoordText").text);
	}

	[Fact]
	public void GpsKeepsFakeEastingFromX5000AndRefreshesEvery2Seconds()
	{
		Host host = Trip.Start("wait 1");
		Assert.Contains("Eastings:  \n", Trip.Get<Text>("CoordText").text);
		host.Command("wait 1.1");
		// By 2.1 s one refresh has run. The move to x 6000 and y 12 is expected to show only at
		// the next refresh: 250000 + 6000 + 300, with an elevation 10 higher than at y 2.
		GameObject.Find("Player").transform.position = new Vector3(6000, 12, 300);
		host.Command("wait 1");
		Assert.Contains("Eastings: 1500 ", Trip.Get<Text>("CoordText").text);
		host.Command("wait 1");
		Assert.Contains("Eastings: 256300 \n Northings: 800500 \n Elev: 10 m", Trip.Get<Text>("CoordText").text);
	}

	[Fact]
	public void GpsRevealSetsOneBoolAtATimeWithClampedClips()
	{
		Host host = Trip.Start("key G");
		Animator animator = Trip.Get<Animator>("Hand");
		Assert.True(animator.GetBool("gpsUp"));
		Assert.False(animator.GetBool("gpsDown"));

		host.Command("key G");
		Assert.False(animator.GetBool("gpsUp"));
		Assert.True(animator.GetBool("gpsDown"));

		GPSReveal reveal = Trip.Get<GPSReveal>("Hand");
		Assert.Equal(WrapMode.ClampForever, reveal.GPSHandUp.wrapMode);
		Assert.Equal(WrapMode.ClampForever, reveal.GPSHandDown.wrapMode);
	}
}
