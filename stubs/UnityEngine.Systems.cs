// Stand-in for the Unity engine, not the engine itself: time, input, cursor, cameras, raycasts and
// the components that src/ reaches, with only the members it calls; the host in example/ sets the
// time and the input before each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only these keys exist here, while Unity's KeyCode has many more. Any other key name
		/// fails to parse in the host.
		/// </summary>
		O, P, F, C, G, Q, E, End, LeftShift, RightShift, LeftControl, RightControl,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool[] buttons = new bool[3];
		static bool[] buttonsDown = new bool[3];
		static bool[] buttonsUp = new bool[3];
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}

		// By the key's name in lower case, such as "o".
		public static bool GetKeyDown(string name)
		{
			return pressed.Any(key => key.ToString().ToLowerInvariant() == name);
		}

		public static float GetAxis(string name)
		{
			float value;
			// An axis never set reads 0 here, and a set value is returned at once with no
			// smoothing. Unity throws for an axis that is not set up and eases keyboard axes
			// toward their value.
			axes.TryGetValue(name, out value);
			return value;
		}

		public static bool GetMouseButton(int button)
		{
			return buttons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return buttonsUp[button];
		}

		// The host's side: what the player does before a frame, and the end of that frame.
		public static void PressKey(KeyCode key)
		{
			if (held.Add(key))
				pressed.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			held.Remove(key);
		}

		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}

		public static void SetMouseButton(int button, bool down)
		{
			if (buttons[button] != down)
				(down ? buttonsDown : buttonsUp)[button] = true;
			buttons[button] = down;
		}

		public static void EndFrame()
		{
			pressed.Clear();
			Array.Clear(buttonsDown);
			Array.Clear(buttonsUp);
		}

		public static void Reset()
		{
			EndFrame();
			held.Clear();
			axes.Clear();
			Array.Clear(buttons);
			mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		}
	}

	public enum CursorLockMode
	{
		None, Locked
	}

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 screen, unlike Unity, which reports the window's size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction * (1 / Vector3.Distance(direction, new Vector3()));
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Camera : Behaviour
	{
		const float fieldOfView = 60;

		// The first enabled camera of an active object.
		public static Camera main
		{
			get
			{
				foreach (GameObject o in GameObject.all)
				{
					Camera camera = o.GetComponent<Camera>();
					if (o.activeSelf && camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		// From the camera through a point in screen pixels, (0, 0) at the bottom left.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = MathF.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 view = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * view);
		}
	}

	// A box of the given size, square to the axes, centred on its object's position.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// The box ignores the object's rotation. A ray starting inside it hits at distance 0 here,
		/// while Unity's raycasts miss colliders they start inside.
		/// </summary>
		internal bool Hit(Ray ray, out float distance)
		{
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] centre = { transform.position.x, transform.position.y, transform.position.z };
			float[] half = { size.x / 2, size.y / 2, size.z / 2 };
			float near = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float low = centre[i] - half[i] - origin[i];
				float high = centre[i] + half[i] - origin[i];
				if (direction[i] == 0)
				{
					if (low > 0 || high < 0)
						far = -1;
					continue;
				}
				near = Math.Max(near, Math.Min(low / direction[i], high / direction[i]));
				far = Math.Min(far, Math.Max(low / direction[i], high / direction[i]));
			}
			distance = near;
			return near <= far;
		}
	}

	public static class Physics
	{
		// The nearest collider of an active object that the ray meets within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject o in GameObject.all)
			{
				Collider collider = o.GetComponent<Collider>();
				float distance;
				if (o.activeSelf && collider != null && collider.Hit(ray, out distance) && distance <= nearest)
				{
					nearest = distance;
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Canvas : Behaviour
	{
	}

	public class CharacterController : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class AnimatorControllerParameter
	{
		public string name;
	}

	public class Animator : Behaviour
	{
		public AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}
	}

	public enum WrapMode
	{
		Default, ClampForever
	}

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
	}

	public class AudioSource : Behaviour
	{
		public int timesPlayed;

		/// <summary>
		/// Play only counts calls here and makes no sound, unlike Unity.
		/// </summary>
		public void Play()
		{
			timesPlayed++;
		}
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		bool ownMaterial;

		// The first use gives this object a copy of its shared material, so others keep theirs.
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = new Material { mainTexture = sharedMaterial.mainTexture };
					ownMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// The top is left out.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}
}
