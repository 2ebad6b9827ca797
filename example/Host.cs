// The host: the engine's part that the scripts of src/ need and no more. It builds the field-trip
// scene, runs its frames, turns typed commands into input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// Each frame advances time by 0.02 s, 50 frames a second. The wait command turns seconds into
	/// frames with this value.
	/// </summary>
	public const float step = 0.02f;
	int frames;
	/// <summary>
	/// Scripts whose Start has run. A script is started in the first frame it is found running,
	/// even if it was disabled or inactive before.
	/// </summary>
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public Host()
	{
		// GameObject.all, Input, Time and Cursor are static, so the scene is reset before
		// building. A second host clears the first one's objects.
		Scene.New();
		FieldTrip.Build();
	}

	// Start once before a script's first Update, then Update and LateUpdate of every enabled
	// script of an active object, in scene order.
	public void Frame()
	{
		frames++;
		Time.deltaTime = step;
		// Time counts from the frame number: after frame 1 it is 0.02, and after 105 frames it is
		// 2.10.
		Time.time = frames * step;
		// Running() is taken afresh for each pass. A script enabled during Start or Update is not
		// in started yet, so it gets no Update or LateUpdate until the next frame starts it.
		foreach (MonoBehaviour script in Running())
		{
			if (started.Add(script))
				Call(script, "Start");
		}
		foreach (MonoBehaviour script in Running().Where(started.Contains))
			Call(script, "Update");
		foreach (MonoBehaviour script in Running().Where(started.Contains))
			Call(script, "LateUpdate");
		// Clears this frame's key presses and button edges, so GetKeyDown and GetMouseButtonDown
		// hold for one frame only.
		Input.EndFrame();
	}

	static List<MonoBehaviour> Running()
	{
		// Only the object's own activeSelf counts, since a parent only groups. ToList takes a
		// copy, so scripts may add components while the list is walked.
		return GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
	}

	// As in the engine, a script that throws is reported and the frame goes on.
	static void Call(MonoBehaviour script, string name)
	{
		// A script without the method gives null and is skipped.
		MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try
		{
			method?.Invoke(script, null);
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException.GetType().Name + " in " + script.GetType().Name + "." + name + ": " + e.InnerException.Message);
		}
	}

	// One command a line; each takes effect and then one frame runs, but for wait and show.
	public void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		KeyCode key = 0;
		int button = 0;
		float first = 0;
		float last = 0;
		// Enum.TryParse also accepts numbers and ignores case. IsDefined turns away a number with
		// no key, such as "key 99", while "key c" still names C.
		bool keyNamed = words.Length == 2 && Enum.TryParse(words[1], true, out key) && Enum.IsDefined(key);
		bool buttonNamed = words.Length == 2 && int.TryParse(words[1], out button) && button >= 0 && button < 3;
		bool lastNumber = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out last);
		bool firstNumber = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out first);

		if (command == "key" && keyNamed)
		{
			// The key counts as down for exactly one frame. By contrast, hold keeps it held until
			// release.
			Input.PressKey(key);
			Frame();
			Input.ReleaseKey(key);
		}
		else if (command == "hold" && keyNamed)
		{
			Input.PressKey(key);
			Frame();
		}
		else if (command == "release" && keyNamed)
		{
			Input.ReleaseKey(key);
			Frame();
		}
		else if (command == "axis" && lastNumber && words.Length > 2)
		{
			// The axis name is every word between the command and the number, so "axis Mouse X
			// 0.5" sets "Mouse X" to 0.5.
			Input.SetAxis(string.Join(" ", words, 1, words.Length - 2), last);
			Frame();
		}
		else if ((command == "down" || command == "up") && buttonNamed)
		{
			Input.SetMouseButton(button, command == "down");
			Frame();
		}
		else if (command == "mouse" && firstNumber && lastNumber && words.Length == 3)
		{
			Input.mousePosition = new Vector3(first, last, 0);
			Frame();
		}
		else if (command == "wait" && lastNumber && words.Length == 2)
		{
			// Seconds are rounded to whole frames: wait 2.1 runs 105 frames, wait 0.98 runs 49,
			// and a negative time runs none.
			for (int i = 0; i < Math.Round(last / step); i++)
				Frame();
		}
		else if (command == "show" && words.Length == 1)
		{
			Console.Write(Show());
		}
		else
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	public string Show()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "time {0:0.00} s, cursor {1}, {2}", Time.time, Cursor.lockState, Cursor.visible ? "visible" : "hidden"));
		foreach (GameObject o in GameObject.all)
		{
			screen.AppendLine(o.name + (o.activeSelf ? "" : " (inactive)") + " at " + Format(o.transform.position) + " turned " + Format(o.transform.eulerAngles));
			foreach (Component c in o.components)
			{
				screen.Append("  " + c.GetType().Name);
				if (c is Behaviour b)
					screen.Append(b.enabled ? " on" : " off");
				if (c is Text text)
					screen.Append(" \"" + (text.text ?? "").Replace("\n", "\\n") + "\"");
				if (c is Image image)
					screen.Append(" sprite " + (image.sprite?.name ?? "none"));
				if (c is Animator animator)
					screen.Append(string.Concat(animator.parameters.Select(p => " " + p.name + "=" + animator.GetBool(p.name))));
				if (c is AudioSource audio)
					screen.Append(" played " + audio.timesPlayed);
				// The shared material is the one the renderer's material property copies on first
				// use, so this shows the texture the object holds now.
				if (c is Renderer renderer)
					screen.Append(" texture " + (renderer.sharedMaterial.mainTexture?.name ?? "none"));
				screen.AppendLine();
			}
		}
		return screen.ToString();
	}

	static string Format(Vector3 v)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
	}
}
