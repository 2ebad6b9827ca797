/*
 * Drives the field-trip scene with text commands for mouse buttons, keys, axes and waits, then
 * checks the player controls: the intro canvas, the camera switch, the fly camera and the orbit
 * camera. Each test starts a fresh scene with Trip.Start and reads components by object name with
 * Trip.Get.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void IntroFreezesThePlayerUntilAShortClick()
	{
		Host host = Trip.Start();
		Assert.True(Trip.Get<Canvas>("Intro").enabled);
		Assert.False(Trip.Get<FirstPersonController>("Player").enabled);
		Assert.False(Trip.Get<CharacterController>("Player").enabled);

		// A press held for half a second is not a click, so the intro stays up. The immediate
		// down-up pair below does dismiss it and frees the player.
		Trip.Run(host, "down 0", "wait 0.5", "up 0");
		Assert.True(Trip.Get<Canvas>("Intro").enabled);

		Trip.Run(host, "down 0", "up 0");
		Assert.False(Trip.Get<Canvas>("Intro").enabled);
		Assert.True(Trip.Walks());
	}

	[Fact]
	public void CamSwitchKeepsOneCameraOnAndLetsThePlayerWalkOnlyWithCamera2()
	{
		Host host = Trip.Start();
		string[] cameras = { "OrbitCam", "Player", "FlyCam" };
		string[] keys = { "O", "P", "F" };
		// Key i must turn on only camera i, and only the Player camera at index 1 lets the player
		// walk.
		for (int i = 0; i < 3; i++)
		{
			host.Command("key " + keys[i]);
			for (int j = 0; j < 3; j++)
				Assert.Equal(i == j, Trip.Get<Camera>(cameras[j]).enabled);
			Assert.Equal(i == 1, Trip.Walks());
		}
	}

	[Fact]
	public void CamSwitchLeavesAPersonWithoutCharacterController()
	{
		Host host = Trip.Start();
		GameObject walker = new GameObject("Walker");
		FirstPersonController controller = walker.AddComponent<FirstPersonController>();
		// The walker has a FirstPersonController but no CharacterController, and switching to the
		// orbit camera must leave its controller enabled.
		Trip.Get<CamSwitch>("Cameras").person = walker;

		host.Command("key O");
		Assert.True(Trip.Get<Camera>("OrbitCam").enabled);
		Assert.True(controller.enabled);
	}

	[Fact]
	public void FlyCamLocksTheCursorMovesAlongTheViewAndFreesTheCursorOnEnd()
	{
		Host host = Trip.Start();
		Transform fly = GameObject.Find("FlyCam").transform;
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

		// The mouse turn must end at yaw 90, so moving forward changes only x while z keeps its
		// start value of 290.
		Trip.Run(host, "axis Mouse X 50", "axis Mouse X 0", "axis Vertical 1", "wait 0.98", "axis Vertical 0");
		Assert.Equal(90, fly.eulerAngles.y, 2);
		Assert.Equal(1210, fly.position.x, 2);
		Assert.Equal(290, fly.position.z, 2);

		Trip.Run(host, "hold Q", "wait 0.98", "release Q");
		Assert.Equal(14, fly.position.y, 2);

		host.Command("key End");
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
	}

	[Fact]
	public void FlyCamShiftWinsOverControlAndPitchStaysWithin90()
	{
		Host host = Trip.Start();
		Transform fly = GameObject.Find("FlyCam").transform;
		Trip.Run(host, "hold LeftControl", "axis Vertical 1", "axis Vertical 0");
		// Control alone moves 0.05 forward, from 290 to 290.05. With Shift also held, the next
		// step moves 0.6, so Shift's speed wins.
		Assert.Equal(290.05f, fly.position.z, 3);
		Trip.Run(host, "hold RightShift", "axis Vertical 1", "axis Vertical 0");
		Assert.Equal(290.65f, fly.position.z, 3);

		// Without the clamp, the large upward move would overshoot straight up. After the small
		// reverse step, the view must still point almost straight up.
		Trip.Run(host, "axis Mouse Y 100", "axis Mouse Y -1");
		Assert.True(fly.forward.y > 0.99f);
	}

	[Fact]
	public void OrbitCameraTurnsRoundItsTargetAndDriftsAfterRelease()
	{
		Host host = Trip.Start();
		Transform orbit = GameObject.Find("OrbitCam").transform;
		Transform target = Trip.Get<rotateonmouse>("OrbitCam").target;

		Trip.Run(host, "down 0", "axis Mouse X 1", "wait 0.1", "axis Mouse X 0", "up 0");
		float released = orbit.eulerAngles.y;
		Assert.True(released > 10);
		host.Command("wait 0.5");
		Assert.True(orbit.eulerAngles.y > released);
		Assert.Equal(5, Vector3.Distance(orbit.position, target.position), 3);
	}

	[Fact]
	public void OrbitCameraClampsPitchAndZoom()
	{
		Host host = Trip.Start();
		rotateonmouse orbit = Trip.Get<rotateonmouse>("OrbitCam");
		// Pitch stops at its lower limit of -20 degrees, which eulerAngles reports as 340.
		Trip.Run(host, "down 0", "axis Mouse Y 1", "wait 1");
		Assert.Equal(340, orbit.transform.eulerAngles.x, 2);

		Trip.Run(host, "down 1");
		Assert.Equal(0.5f, orbit.distance);
		Trip.Run(host, "axis Mouse Y 0", "up 1", "up 0", "axis Mouse ScrollWheel -1");
		Assert.Equal(15, orbit.distance);

		// Angles are wrapped by 360 and then clamped: 370 becomes 10, -370 becomes -10, and 100 is
		// held at the upper limit of 80.
		Assert.Equal(10, rotateonmouse.ClampAngle(370, -20, 80));
		Assert.Equal(-10, rotateonmouse.ClampAngle(-370, -20, 80));
		Assert.Equal(80, rotateonmouse.ClampAngle(100, -20, 80));
	}
}
