/*
 * Translates platform-specific keyboard, gamepad and touch input into a small set of logical
 * names, and swaps on-screen prompt sprites to match. Each of the four public methods branches on
 * Application.platform. Several paths call isConnected, which refreshes the shared static joystick
 * string; the substring tests that follow read that string, so isConnected must run before them.
 * GetAxisRaw returns a signed axis value, while isButtonDown, isButtonUp and isButton report the
 * press, release and hold of names such as Submit, Cancel, Pause, Action1 and Action2. Start calls
 * ChangeButtons once to relabel tagged prompt objects.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
	/// <summary>
	/// Holds the controller name written by isConnected: upper-cased when it is longer than one
	/// character, otherwise empty or the raw one-character name, or the fixed marker "AFTV" on the
	/// Android joystick build for matching devices. It stays stale until isConnected runs again,
	/// and every instance of the component shares it.
	/// </summary>
	static string joystick;

	/// <summary>
	/// Relabels the scene's controller prompts once, when this component starts. Prompts created
	/// later keep their sprites unless ChangeButtons is called again.
	/// </summary>
	void Start()
	{
		ChangeButtons();
	}
	void Update()
	{
	}
	/// <summary>
	/// Reports whether a controller is usable and, as a side effect, stores its name in joystick.
	/// The Android joystick build on a device whose model contains "aft" returns true at once,
	/// without asking Unity for joystick names. Otherwise only the first entry of
	/// Input.GetJoystickNames is considered.
	/// </summary>
	static bool isConnected()
	{
		if (GamePlay.androidversion == AndroidVersion.AndroidJoystick && SystemInfo.deviceModel.ToLower().Contains("aft"))
		{
			joystick  = "AFTV";
			return true;
		}
		// An empty name array gives an empty string, so a machine with no pads ends with joystick
		// empty and the method returns false.
		joystick =  Input.GetJoystickNames().Length>0? Input.GetJoystickNames()[0]:string.Empty;
		// A name must be at least two characters long to count as connected. Shorter names return
		// false without being upper-cased.
		if(joystick.Length > 1)
			
		{
			// Upper-casing lets the callers' upper-case substring tests match whatever the
			// original case. For example, "Wireless Controller" becomes "WIRELESS CONTROLLER".
			joystick = joystick.ToUpper ();
			
			return true;
		}
		else
			return false;
		
	}
	/// <summary>
	/// Replaces keyboard prompt sprites with controller or touch sprites on the active objects
	/// tagged "ControllerButton". Desktop and console branches match on the current sprite name, so
	/// only sprites still showing "Space_keyboard" or "shift_keyboard" change, and nothing here
	/// switches them back. The mobile branches match on the object name instead. Each tagged object
	/// is expected to carry a tk2dSprite.
	/// </summary>
	public static void ChangeButtons()
	{
		GameObject[] gameObjects  ;
		
		gameObjects = GameObject.FindGameObjectsWithTag("ControllerButton");
		switch(Application.platform)
		{
			
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		{
			// With no usable controller, the keyboard sprites stay as they are.
			if(isConnected())
			{
				
				// Any of these three name fragments selects the "_ps" sprite set. Every other
				// controller name, including the "AFTV" marker, falls to the "_xbox" set below.
				if(joystick.Contains("MOTIONJOY") || joystick.Contains("WIRELESS CONTROLLER") || joystick.Contains("PLAYSTATION(R)3"))
				{
					foreach(GameObject g in gameObjects)
					{
						tk2dSprite s = g.GetComponent<tk2dSprite>();
						// Only the two keyboard sprite names are remapped, Space_keyboard to
						// buttonX_ps and shift_keyboard to buttonSquare_ps. Any other sprite is
						// left untouched.
						switch(s.CurrentSprite.name)
						{
						case "Space_keyboard":
							s.SetSprite("buttonX_ps");
							break;
						case "shift_keyboard":
							s.SetSprite("buttonSquare_ps");
							break;
						}
					}
				}
				else
				{
					foreach(GameObject g in gameObjects)
					{
						tk2dSprite s = g.GetComponent<tk2dSprite>();
						switch(s.CurrentSprite.name)
						{
						case "Space_keyboard":
							s.SetSprite("buttonA_xbox");
							break;
						case "shift_keyboard":
							s.SetSprite("buttonX_xbox");
							break;
						}
						
					}
				}
			}
		}break;
			
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.WindowsEditor:
		{
			// Uses the same detection and sprite mapping as the macOS branch above.
			if(isConnected())
			{
				
				if(joystick.Contains("MOTIONJOY") || joystick.Contains("WIRELESS CONTROLLER") || joystick.Contains("PLAYSTATION(R)3"))
				{
					foreach(GameObject g in gameObjects)
					{
						tk2dSprite s = g.GetComponent<tk2dSprite>();
						switch(s.CurrentSprite.name)
						{
						case "Space_keyboard":
							s.SetSprite("buttonX_ps");
							break;
						case "shift_keyboard":
							s.SetSprite("buttonSquare_ps");
							break;
						}
					}
				}
				else
				{
					foreach(GameObject g in gameObjects)
					{
						tk2dSprite s = g.GetComponent<tk2dSprite>();
						switch(s.CurrentSprite.name)
						{
						case "Space_keyboard":
							s.SetSprite("buttonA_xbox");
							break;
						case "shift_keyboard":
							s.SetSprite("buttonX_xbox");
							break;
						}
						
					}
				}
			}
		}break;
			
		// These console builds skip controller detection and use the "_xbox" sprites.
		case RuntimePlatform.XBOX360:
		case RuntimePlatform.XboxOne:
		{
			foreach(GameObject g in gameObjects)
			{
				tk2dSprite s = g.GetComponent<tk2dSprite>();
				switch(s.CurrentSprite.name)
				{
				case "Space_keyboard":
					s.SetSprite("buttonA_xbox");
					break;
				case "shift_keyboard":
					s.SetSprite("buttonX_xbox");
					break;
				}
			}
		}break;
			
		// WiiU uses its own "wii_" sprites, with no detection.
		case RuntimePlatform.WiiU:
		{
			foreach(GameObject g in gameObjects)
			{
				tk2dSprite s = g.GetComponent<tk2dSprite>();
				switch(s.CurrentSprite.name)
				{
				case "Space_keyboard":
					s.SetSprite("wii_B_btn");
					break;
				case "shift_keyboard":
					s.SetSprite("wii_Y_btn");
					break;
				}
			}
		}break;
			
		case RuntimePlatform.IPhonePlayer:
		case RuntimePlatform.Android:
		{
			// Applies the same device test as isConnected. When it passes, the "_xbox" sprites are
			// used, and joystick is not touched on this path.
			if (GamePlay.androidversion == AndroidVersion.AndroidJoystick && SystemInfo.deviceModel.ToLower().Contains("aft"))
			{
				foreach(GameObject g in gameObjects)
				{
					tk2dSprite s = g.GetComponent<tk2dSprite>();
					switch(s.CurrentSprite.name)
					{
					case "Space_keyboard":
						s.SetSprite("buttonA_xbox");
						break;
					case "shift_keyboard":
						s.SetSprite("buttonX_xbox");
						break;
					}
				}
				
			}
			else
			{
				// Touch builds key on the GameObject name rather than the sprite name, so prompt
				// objects must be named Button1, Button1_H, Button2, Button2_R or Touch. Button2,
				// Button2_R and Touch all share the slide sprite.
				foreach(GameObject go in gameObjects)
				{
					tk2dSprite s = go.GetComponent<tk2dSprite>();
					switch(go.name)
					{
					case "Button1":
						s.SetSprite("singleTouch");
						break;
					case "Button1_H":
						s.SetSprite("holdTouch");
						break;
					case "Button2":
					case "Button2_R":
					case "Touch":
						s.SetSprite("slideTouch");
						break;
					}
				}
			}
			
			}break;
			
		case RuntimePlatform.tvOS:
		{
			// On tvOS, a controller whose name matches none of the three fragments gets the touch
			// sprites rather than the "_xbox" ones. With no controller, nothing changes.
			if(isConnected())
			{
				
				if(joystick.Contains("MOTIONJOY") || joystick.Contains("WIRELESS CONTROLLER") || joystick.Contains("PLAYSTATION(R)3"))
				{
					foreach(GameObject g in gameObjects)
					{
						tk2dSprite s = g.GetComponent<tk2dSprite>();
						switch(s.CurrentSprite.name)
						{
						case "Space_keyboard":
							s.SetSprite("buttonX_ps");
							break;
						case "shift_keyboard":
							s.SetSprite("buttonSquare_ps");
							break;
						}
					}
				}
				else
				{
					foreach(GameObject go in gameObjects)
					{
						tk2dSprite s = go.GetComponent<tk2dSprite>();
						switch(go.name)
						{
						case "Button1":
							s.SetSprite("singleTouch");
							break;
						case "Button1_H":
							s.SetSprite("holdTouch");
							break;
						case "Button2":
						case "Button2_R":
						case "Touch":
							s.SetSprite("slideTouch");
							break;
						}
						
					}
				}
			}
		}break;
			
			
		// These platforms use the "_ps" sprites with no detection.
		case RuntimePlatform.PS3:
		case RuntimePlatform.PSP2:
		case RuntimePlatform.PS4:
		{
			foreach(GameObject g in gameObjects)
			{
				tk2dSprite s = g.GetComponent<tk2dSprite>();
				switch(s.CurrentSprite.name)
				{
				case "Space_keyboard":
					s.SetSprite("buttonX_ps");
					break;
				case "shift_keyboard":
					s.SetSprite("buttonSquare_ps");
					break;
				}
			}
		}break;
			
		// Platforms not listed keep their keyboard sprites.
		default:
		{
		}break;
			
		}

		
	}
	
	
	/// <summary>
	/// Returns a raw axis value for the logical name "Horizontal" or "Vertical" by trying sources
	/// in order and returning the first non-zero reading. Any other name, an idle input, or an
	/// unlisted platform or device yields 0. Every axis name read here must be defined in the
	/// project's input settings, because Unity's Input.GetAxisRaw throws for unknown axis names.
	/// </summary>
	public static float GetAxisRaw(string button)
	{
		switch(Application.platform)
		{
			
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.WindowsEditor:
		{
			// The plain axes are read first, so a non-zero value there wins over the Xbox-named
			// axes.
			switch(button)
			{
			case "Horizontal":
			{
				if(Input.GetAxisRaw("Horizontal")!=0 )
				{
					return Input.GetAxisRaw("Horizontal");
				}

			}break;
			case "Vertical":
			{
				if(Input.GetAxisRaw("Vertical")!=0)
				{
					return Input.GetAxisRaw("Vertical");
				}
				
			}break;
				
			}

			// Reached only when the plain axis read 0. The "Xbox" axes are checked without calling
			// isConnected. Example: plain Horizontal at 0 and "Horizontal Xbox" at -1 returns -1.
			switch(button)
			{
			case "Horizontal":
			{

				if(Input.GetAxisRaw("Horizontal Xbox")!=0)
				{
					return Input.GetAxisRaw("Horizontal Xbox");
				}
				
			}break;
			case "Vertical":
			{

				if(Input.GetAxisRaw("Vertical Xbox")!=0)
				{
					return Input.GetAxisRaw("Vertical Xbox");
				}
				
			}break;
				
			}
			
		}break;
			
		// macOS and tvOS share this path, which does call isConnected before the
		// controller-specific axes.
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.tvOS:
		{
			switch(button)
			{
			case "Horizontal":
			{
				if(Input.GetAxisRaw("Horizontal")!=0 )
				{
					return Input.GetAxisRaw("Horizontal");
				}
				
			}break;
			case "Vertical":
			{
				if(Input.GetAxisRaw("Vertical")!=0)
				{
					return Input.GetAxisRaw("Vertical");
				}
				
			}break;
				
			}

			// Controller-specific axes are consulted only after the plain axes returned 0 and a
			// usable controller name was found.
			if(isConnected())
			{
				// Branch order matters: a name containing "MICROSOFT", "XBOX" or "360" is handled
				// here even if it also contains a later fragment. A name matching no branch leaves
				// the result at 0.
				if(joystick.Contains ("MICROSOFT") || joystick.Contains("XBOX") || joystick.Contains ("360") )
				{

					switch(button)
					{
					case "Horizontal":
					{
						if(Input.GetAxisRaw("Horizontal Xbox OSX")!=0 )
						{
							return Input.GetAxisRaw("Horizontal Xbox OSX");
						}
						
					}break;
					case "Vertical":
					{
						if(Input.GetAxisRaw("Vertical Xbox OSX")!=0)
						{
							return Input.GetAxisRaw("Vertical Xbox OSX");
						}
						
					}break;
						
					}			
				}
				else if(joystick.Contains("MOTIONJOY") || joystick.Contains("PLAYSTATION(R)3") )
				{
					
					switch(button)
					{
					case "Horizontal":
					{
						if(Input.GetAxisRaw("Horizontal PS")!=0 )
						{
							return Input.GetAxisRaw("Horizontal PS");
						}
						
					}break;
					case "Vertical":
					{
						if(Input.GetAxisRaw("Vertical PS")!=0)
						{
							return Input.GetAxisRaw("Vertical PS");
						}
						
					}break;
						
					}			
				}
				else if(joystick.Contains("WIRELESS CONTROLLER") )
				{
					
					// Names containing "WIRELESS CONTROLLER" read the axes suffixed "PS4", which
					// are separate from the "PS" axes above.
					switch(button)
					{
					case "Horizontal":
					{
						if(Input.GetAxisRaw("Horizontal PS4")!=0 )
						{
							return Input.GetAxisRaw("Horizontal PS4");
						}
						
					}break;
					case "Vertical":
					{
						if(Input.GetAxisRaw("Vertical PS4")!=0)
						{
							return Input.GetAxisRaw("Vertical PS4");
						}
						
					}break;
						
					}			
				}
			}
		}break;
			
		case RuntimePlatform.XBOX360:
		case RuntimePlatform.XboxOne:
		{
			// Console builds read only the plain axes.
			switch(button)
			{
			case "Horizontal":
			{
				if(Input.GetAxisRaw("Horizontal")!=0 )
				{
					return Input.GetAxisRaw("Horizontal");
				}
				
			}break;
			case "Vertical":
			{
				if(Input.GetAxisRaw("Vertical")!=0)
				{
					return Input.GetAxisRaw("Vertical");
				}
				
			}break;
				
			}

		}break;
			
		case RuntimePlatform.PS3:
		case RuntimePlatform.PSP2:
		{
			switch(button)
			{
			case "Horizontal":
			{
				if(Input.GetAxisRaw("Horizontal")!=0 )
				{
					return Input.GetAxisRaw("Horizontal");
				}
				
			}break;
			case "Vertical":
			{
				if(Input.GetAxisRaw("Vertical")!=0)
				{
					return Input.GetAxisRaw("Vertical");
				}
				
			}break;
				
			}
			
		}break;
			
			
		case RuntimePlatform.PS4:
		{
			switch(button)
			{
			case "Horizontal":
			{
				if(Input.GetAxisRaw("Horizontal")!=0 )
				{
					return Input.GetAxisRaw("Horizontal");
				}
				
			}break;
			case "Vertical":
			{
				if(Input.GetAxisRaw("Vertical")!=0)
				{
					return Input.GetAxisRaw("Vertical");
				}
				
			}break;
				
			}
		}break;
			
		case RuntimePlatform.Android:
		{
			// Android reads axes only for the joystick build on matching devices. Other Android
			// builds get 0.
			if (GamePlay.androidversion == AndroidVersion.AndroidJoystick && SystemInfo.deviceModel.ToLower().Contains("aft"))
			{
				
				switch(button)
				{
				case "Horizontal":
				{
					if(Input.GetAxisRaw("Horizontal")!=0 )
					{
						return Input.GetAxisRaw("Horizontal");
					}
					
				}break;
				case "Vertical":
				{
					if(Input.GetAxisRaw("Vertical")!=0)
					{
						return Input.GetAxisRaw("Vertical");
					}
					
				}break;
					
				}
				
			}
			
		}break;
			
		// Unlisted platforms, iPhone among them, return 0 directly. The trailing return covers
		// listed platforms whose checks found nothing.
		default:
		{
			
			return 0f;
		}
			
		}


		return 0f;
	}
	
	/// <summary>
	/// Reports true only in the frame when a key mapped to the logical name goes down, via
	/// Input.GetKeyDown. The recognised names are Quit, Submit, Cancel, Pause, Action1 and Action2,
	/// though each platform supports only some of them. Unknown names and unlisted platforms return
	/// false. Keyboard keys are checked before controller buttons, and one key can serve several
	/// names, so a single press may answer true for more than one name in the same frame.
	/// </summary>
	public static bool isButtonDown(string button)
	{
		switch(Application.platform)
		{
			
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.WindowsEditor:
		{
			switch(button)
			{
			case "Quit":
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					return true;
				}
				
			}break;
			case "Submit":
			{
				// Space counts as both Submit and Action1. Escape likewise answers Quit, Cancel
				// and Pause.
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Space))
				{
					return true;
				}
				
			}break;
			case "Cancel":
			case "Pause":
			{
				
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					return true;
				}
				
			}break;
			case "Action1":
			{
				
				if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
				{
					return true;
				}
				
			}break;
			case "Action2":
			{
				// Shift, A, S, D and the left, down and right arrows all trigger Action2, while
				// Space, W and Up belong to Action1.
				if(Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow))
				{
					return true;
				}
				
			}break;
				
			}
			// Pad buttons are tested only when a controller name is present. This branch uses one
			// fixed button layout for every controller name.
			if(isConnected())
			{
				switch(button)
				{
				// JoystickButton0 serves both Submit and Action1. Quit has no pad button here.
				case "Submit":
				case "Action1":
				{
					
					if(Input.GetKeyDown(KeyCode.JoystickButton0))
					{
						return true;
					}
					
				}break;
				case "Cancel":
				{
					
					if(Input.GetKeyDown(KeyCode.JoystickButton1))
					 {
					  return true;
					 }
					
				}break;
				case "Pause":
				{
					
					if(Input.GetKeyDown(KeyCode.JoystickButton7))
					{
						return true;
					}
					
				}break;
				// Either JoystickButton2 or JoystickButton4 triggers Action2.
				case "Action2":
				{
					if(Input.GetKeyDown(KeyCode.JoystickButton2))
					{
						return true;
					}
					
					if(Input.GetKeyDown(KeyCode.JoystickButton4))
					{
						return true;
					}
					
				}break;
					
				}
			}
		}break;
			
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		{
			switch(button)
			{
			case "Quit":
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					return true;
				}
				
			}break;
			case "Submit":
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Space))
				{
					return true;
				}
				
			}break;
			case "Cancel":
			case "Pause":
			{
				
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					return true;
				}
				
			}break;
			case "Action1":
			{
				if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
				{
					return true;
				}
				
			}break;
			case "Action2":
			{
				if(Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow))
				{
					return true;
				}
				
			}break;
				
			}

			if(isConnected())
			{
				// On macOS the button numbers differ by controller name, so three layouts are
				// kept: one for "MOTIONJOY" or "PLAYSTATION(R)3", one for "WIRELESS CONTROLLER",
				// and a fallback for every other name.
				if(joystick.Contains("MOTIONJOY") || joystick.Contains("PLAYSTATION(R)3"))
				{

					switch(button)
					{
					case "Submit":
					case "Action1":
					{

						if(Input.GetKeyDown(KeyCode.JoystickButton14))
						{
							return true;
						}
						
					}break;
					case "Cancel":
					{

						if(Input.GetKeyDown(KeyCode.JoystickButton13))
						{
							return true;
						}
						
					}break;
					case "Pause":
					{

						if(Input.GetKeyDown(KeyCode.JoystickButton3))
						{
							return true;
						}
						
					}break;
					case "Action2":
					{
						if(Input.GetKeyDown(KeyCode.JoystickButton15))
						{
							return true;
						}
						if(Input.GetKeyDown(KeyCode.JoystickButton10))
						{
							return true;
						}
						
					}break;
						
					}
				}
				else if(joystick.Contains("WIRELESS CONTROLLER") )
				{
					
					switch(button)
					{
					case "Submit":
					case "Action1":
					{
						if(Input.GetKeyDown(KeyCode.JoystickButton1))
						{
							
							return true;
						}
						
					}break;
					case "Cancel":
					{
						if(Input.GetKeyDown(KeyCode.JoystickButton2))
						{
							return true;
						}
						
					}break;
					case "Pause":
					{
						
						if(Input.GetKeyDown(KeyCode.JoystickButton9))
						{
							return true;
						}
						
					}break;
					case "Action2":
					{
						
						if(Input.GetKeyDown(KeyCode.JoystickButton0))
						{
							return true;
						}
						
						if(Input.GetKeyDown(KeyCode.JoystickButton4))
						{
							return true;
						}
						
					}break;
						
					}
				}
				else
				{
					// The fallback layout uses buttons 16 and 17 for confirm and cancel, 9 for
					// Pause, and 18 or 13 for Action2.
					switch(button)
					{
					case "Submit":
					case "Action1":
					{
						if(Input.GetKeyDown(KeyCode.JoystickButton16))
						{
							return true;
						}
						
					}break;
					case "Cancel":
					{
						if(Input.GetKeyDown(KeyCode.JoystickButton17))
						{
							return true;
						}
						
					}break;
					case "Pause":
					{
						if(Input.GetKeyDown(KeyCode.JoystickButton9))
						{
							return true;
						}
						
					}break;
					case "Action2":
					{
						if(Input.GetKeyDown(KeyCode.JoystickButton18))
						{

							return true;
						}
						
						if(Input.GetKeyDown(KeyCode.JoystickButton13))
						{
							return true;
						}
						
					}break;
						
					}
				}
				
			}
		}break;
			
		case RuntimePlatform.XBOX360:
		case RuntimePlatform.XboxOne:
		{
			// Console branches use a fixed layout with no keyboard keys and no controller
			// detection, and they do not recognise Quit.
			switch(button)
			{
			case "Submit":
			case "Action1":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
			case "Cancel":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton1))
				{
					return true;
				}
				
			}break;
			case "Pause":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton7))
				{
					return true;
				}
				
			}break;
			case "Action2":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton2))
				{
					return true;
				}
				
				if(Input.GetKeyDown(KeyCode.JoystickButton4))
				{
					return true;
				}
				
			}break;
				
			}

		}break;
			
		case RuntimePlatform.PS3:
		case RuntimePlatform.PSP2:
		{
			switch(button)
			{
			case "Submit":
			case "Action1":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
			case "Cancel":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton1))
				{
					return true;
				}
				
			}break;
			case "Pause":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton7))
				{
					return true;
				}
				
			}break;
			case "Action2":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton2))
				{
					return true;
				}
				
				if(Input.GetKeyDown(KeyCode.JoystickButton4))
				{
					return true;
				}
				
			}break;
				
			}

		}break;
			
			
		case RuntimePlatform.PS4:
		{
			switch(button)
			{
			case "Submit":
			case "Action1":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
			case "Cancel":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton1))
				{
					return true;
				}
				
			}break;
			case "Pause":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton7))
				{
					return true;
				}
				
			}break;
			case "Action2":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton2))
				{
					return true;
				}
				
				if(Input.GetKeyDown(KeyCode.JoystickButton4))
				{
					return true;
				}
				
			}break;
				
			}
		}break;
			
		case RuntimePlatform.Android:
		{
			// On the Android joystick build for matching devices, Escape answers Quit, Pause and
			// Cancel together. Action2 accepts pad buttons 2, 4 and 5, both Shift keys and all
			// four arrow keys, so Up here means Action2 rather than Action1 as on desktop.
			if (GamePlay.androidversion == AndroidVersion.AndroidJoystick && SystemInfo.deviceModel.ToLower().Contains("aft"))
			{
				switch(button)
				{
				case "Submit":
				case "Action1":
				{
					
					if(Input.GetKeyDown(KeyCode.JoystickButton0))
					{
						return true;
					}
					
				}break;
				case "Quit":
				case "Pause":
				case "Cancel":
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						return true;
					}
					
				}break;
				case "Action2":
				{
					
					if(Input.GetKeyDown(KeyCode.JoystickButton2))
					{
						return true;
					}
					
					if(Input.GetKeyDown(KeyCode.JoystickButton4)|| Input.GetKeyDown(KeyCode.LeftShift))
					{
						return true;
					}
					
					if(Input.GetKeyDown(KeyCode.JoystickButton5)|| Input.GetKeyDown(KeyCode.RightShift))
					{
						return true;
					}
					
					if(Input.GetKeyDown(KeyCode.LeftArrow)|| Input.GetKeyDown(KeyCode.DownArrow)|| Input.GetKeyDown(KeyCode.RightArrow)|| Input.GetKeyDown(KeyCode.UpArrow))
					{
						return true;
					}
					
				}break;
					
				}
				
			}
			else
			{
				// Other Android builds recognise only Quit, Pause and Cancel, all through Escape,
				// which is how Unity reports the Android back button. Every other name returns
				// false.
				switch(button)
				{
				case "Quit":
				case "Pause":
				case "Cancel":
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						return true;
					}
					
				}break;
					
				}
			}
		}break;
		// tvOS reads pad buttons without calling isConnected. JoystickButton0 is mapped to both
		// Cancel and Pause, so one press reports true for both names in that frame. This case has
		// no braces; the break below ends it.
		case RuntimePlatform.tvOS:
			switch(button)
			{
			case "Submit":
			case "Action1":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton14))
				{
					return true;
				}
				
			}break;
			case "Cancel":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
			case "Pause":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton0) ||  Input.GetKeyDown(KeyCode.JoystickButton15))
				{
					return true;
				}
				
			}break;
			case "Action2":
			{
				if(Input.GetKeyDown(KeyCode.JoystickButton2))
				{
					return true;
				}
				
				if(Input.GetKeyDown(KeyCode.JoystickButton4))
				{
					return true;
				}
				
			}break;
				
			}
		break;
		default:
		{
			
			// Unlisted platforms, iPhone among them, return false immediately.
			return false;
		}
			
		}


		return false;
	}
	
	/// <summary>
	/// Release counterpart of isButtonDown: true only in the frame when a mapped key or button goes
	/// up, and only for "Action1". Every other name returns false. On each platform, the keys and
	/// button numbers mirror the Action1 mapping in isButtonDown, so a press and its release are
	/// reported by the same inputs.
	/// </summary>
	public static bool isButtonUp(string button)
	{
		switch(Application.platform)
		{
			
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.WindowsEditor:
		{
			switch(button)
			{
			case "Action1":
			{
				
				if(Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
				{
					return true;
				}
				
			}break;
				
			}
			if(isConnected())
			{
				switch(button)
				{
				case "Action1":
				{
					if(Input.GetKeyUp(KeyCode.JoystickButton0))
					{
						return true;
					}
					
				}break;
					
				}
			}
		}break;
			
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
				{
					return true;
				}
				
			}break;
				
			}
			// Uses the same three-way layout split by controller name as isButtonDown.
			if(isConnected())
			{
				if(joystick.Contains("MOTIONJOY") || joystick.Contains("PLAYSTATION(R)3"))
				{
					switch(button)
					{
					case "Action1":
					{
						if(Input.GetKeyUp(KeyCode.JoystickButton14))
						{
							return true;
						}
						
					}break;
						
					}
				}
				else if(joystick.Contains("WIRELESS CONTROLLER") )
				{
					
					switch(button)
					{
					case "Action1":
					{
						if(Input.GetKeyUp(KeyCode.JoystickButton1))
						{
							return true;
						}
						
					}break;
						
					}
				}
				else
				{
					switch(button)
					{
					case "Action1":
					{
						if(Input.GetKeyUp(KeyCode.JoystickButton16))
						{
							return true;
						}
						
					}break;
						
					}
				}
			}
		}break;
			
		case RuntimePlatform.XBOX360:
		case RuntimePlatform.XboxOne:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKeyUp(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
				
			}

		}break;

		case RuntimePlatform.Android:
		{
			// Only the joystick build on matching Android devices reports releases. Other Android
			// builds fall through to false.
			if (GamePlay.androidversion == AndroidVersion.AndroidJoystick && SystemInfo.deviceModel.ToLower().Contains("aft"))
			{
				switch(button)
				{
				case "Action1":
				{
					if(Input.GetKeyUp(KeyCode.JoystickButton0))
					{
						return true;
					}
					
				}break;
					
				}
			}
			
		}break;
		case RuntimePlatform.PS3:
		case RuntimePlatform.PSP2:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKeyUp(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
				
			}

		}break;
			
			
		case RuntimePlatform.PS4:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKeyUp(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
				
			}
		}break;
			
		
		case RuntimePlatform.tvOS:
		{
			// tvOS checks the name and the button in one condition, with no controller detection.
			if(button == "Action1" && Input.GetKeyUp(KeyCode.JoystickButton14))
			{
				return true;
			}
		}break;
		default:
		{
			
			return false;
		}
			
		}


		return false;
	}
	
	/// <summary>
	/// Held-state counterpart using Input.GetKey: true on every frame while a mapped Action1 key or
	/// button is down. Mappings match isButtonUp, so callers can combine isButtonDown, isButton and
	/// isButtonUp to follow one press from start to release. Other names always return false.
	/// </summary>
	public static bool isButton(string button)
	{
		switch(Application.platform)
		{
			
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.WindowsEditor:
		{
			switch(button)
			{
			case "Action1":
			{
				
				if(Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
				{
					return true;
				}
				
			}break;
				
			}
			if(isConnected())
			{
				switch(button)
				{
				case "Action1":
				{
					
					if(Input.GetKey(KeyCode.JoystickButton0))
					{
						return true;
					}
					
				}break;
					
				}
			}
		}break;
			
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
				{
					return true;
				}
				
			}break;
				
			}
			// Controller names are re-read on each call, so a pad plugged in mid-hold is picked up
			// on the next query.
			if(isConnected())
			{
				if(joystick.Contains("MOTIONJOY") || joystick.Contains("PLAYSTATION(R)3"))
				{
					switch(button)
					{
					case "Action1":
					{
						if(Input.GetKey(KeyCode.JoystickButton14))
						{
							return true;
						}
						
					}break;
						
					}
				}
				else if(joystick.Contains("WIRELESS CONTROLLER"))
				{
					
					switch(button)
					{
					case "Action1":
					{
						if(Input.GetKey(KeyCode.JoystickButton1))
						{
							return true;
						}
						
					}break;
						
					}
				}
				else
				{
					switch(button)
					{
					case "Action1":
					{
						if(Input.GetKey(KeyCode.JoystickButton16))
						{
							return true;
						}
						
					}break;
						
					}
				}
			}
		}break;
			
		case RuntimePlatform.XBOX360:
		case RuntimePlatform.XboxOne:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKey(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
				
			}

		}break;
			
		case RuntimePlatform.Android:
		{
			if (GamePlay.androidversion == AndroidVersion.AndroidJoystick && SystemInfo.deviceModel.ToLower().Contains("aft"))
			{
				switch(button)
				{
				case "Action1":
				{
					if(Input.GetKey(KeyCode.JoystickButton0))
					{
						return true;
					}
					
				}break;
					
				}
			}
			
		}break;
		case RuntimePlatform.PS3:
		case RuntimePlatform.PSP2:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKey(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
				
			}

		}break;
			
			
		case RuntimePlatform.PS4:
		{
			switch(button)
			{
			case "Action1":
			{
				if(Input.GetKey(KeyCode.JoystickButton0))
				{
					return true;
				}
				
			}break;
				
			}
		}break;
			
		case RuntimePlatform.tvOS:
		{
			if(button == "Action1" && Input.GetKey(KeyCode.JoystickButton14))
			{
				return true;
			}
		}break;
		// Unlisted platforms, iPhone among them, return false.
		default:
		{
			
			return false;
		}
			
		}


		return false;
	}


}
