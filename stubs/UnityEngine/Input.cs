// Stand-in for the Unity engine's input. The host holds keys and the mouse button, moves the mouse,
// sets controller axes and names the connected controllers; GetKeyDown, GetKeyUp and
// GetMouseButtonUp are true on one frame only. GetAxisRaw reads the project's Input Manager
// settings (InputManager.txt in the program's output folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Members count from 0 in this order, unlike Unity's KeyCode, where each key has its own code,
	/// such as Escape at 27. Casts to and from int therefore give other keys.
	/// </summary>
	public enum KeyCode
	{
		Escape,
		Return,
		KeypadEnter,
		Space,
		Tab,
		W,
		A,
		S,
		D,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		LeftShift,
		RightShift,
		JoystickButton0,
		JoystickButton1,
		JoystickButton2,
		JoystickButton3,
		JoystickButton4,
		JoystickButton5,
		JoystickButton7,
		JoystickButton9,
		JoystickButton10,
		JoystickButton13,
		JoystickButton14,
		JoystickButton15,
		JoystickButton16,
		JoystickButton17,
		JoystickButton18
	}

	public static class Input
	{
		class Axis
		{
			public string name;
			public KeyCode[] negative;
			public KeyCode[] positive;
			public int joystickAxis;
		}

		static List<Axis> settings;
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> wasHeld = new HashSet<KeyCode>();
		static readonly Dictionary<int, float> joystickAxes = new Dictionary<int, float>();
		static bool mouseHeld;
		static bool mouseWasHeld;
		internal static bool mouseDown;
		static bool mouseUp;

		public static Vector3 mousePosition;
		public static string[] joystickNames = new string[0];

		public static void SetKey(KeyCode key, bool isHeld)
		{
			if (isHeld)
			{
				held.Add(key);
			}
			else
			{
				held.Remove(key);
			}
		}

		public static void SetMouseButton(bool isHeld)
		{
			mouseHeld = isHeld;
		}

		public static void SetJoystickAxis(int axis, float value)
		{
			joystickAxes[axis] = value;
		}

		internal static void BeginFrame()
		{
			mouseDown = mouseHeld && !mouseWasHeld;
			mouseUp = !mouseHeld && mouseWasHeld;
		}

		internal static void EndFrame()
		{
			wasHeld = new HashSet<KeyCode>(held);
			mouseWasHeld = mouseHeld;
		}

		internal static void Reset()
		{
			held.Clear();
			wasHeld.Clear();
			joystickAxes.Clear();
			mouseHeld = mouseWasHeld = mouseDown = mouseUp = false;
			mousePosition = new Vector3(0f, 0f, 0f);
			joystickNames = new string[0];
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !wasHeld.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !held.Contains(key) && wasHeld.Contains(key);
		}

		public static bool GetMouseButtonUp(int button)
		{
			// Only button 0 is tracked and any other button gives false, unlike Unity, where 1 and
			// 2 report the right and middle buttons.
			return button == 0 && mouseUp;
		}

		public static string[] GetJoystickNames()
		{
			return joystickNames;
		}

		// Of several entries with one name, the one pressed furthest wins.
		public static float GetAxisRaw(string axisName)
		{
			List<Axis> entries = Settings().Where(a => a.name == axisName).ToList();
			if (entries.Count == 0)
			{
				throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
			float value = 0f;
			foreach (Axis axis in entries)
			{
				float read;
				if (axis.negative != null)
				{
					read = (axis.positive.Any(held.Contains) ? 1f : 0f) - (axis.negative.Any(held.Contains) ? 1f : 0f);
				}
				else if (!joystickAxes.TryGetValue(axis.joystickAxis, out read))
				{
					read = 0f;
				}
				if (Math.Abs(read) > Math.Abs(value))
				{
					value = read;
				}
			}
			return value;
		}

		// Lines: "name = negative keys / positive keys" or "name = joystick axis N"; # starts a comment.
		static List<Axis> Settings()
		{
			if (settings == null)
			{
				settings = new List<Axis>();
				foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "InputManager.txt")))
				{
					string[] parts = line.Split(new[] { " = " }, StringSplitOptions.None);
					if (line.StartsWith("#") || parts.Length != 2)
					{
						continue;
					}
					Axis axis = new Axis { name = parts[0].Trim() };
					if (parts[1].StartsWith("joystick axis "))
					{
						axis.joystickAxis = int.Parse(parts[1].Substring("joystick axis ".Length));
					}
					else
					{
						string[] sides = parts[1].Split('/');
						axis.negative = Keys(sides[0]);
						axis.positive = Keys(sides[1]);
					}
					settings.Add(axis);
				}
			}
			return settings;
		}

		static KeyCode[] Keys(string names)
		{
			return names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(n => (KeyCode)Enum.Parse(typeof(KeyCode), n)).ToArray();
		}
	}
}
