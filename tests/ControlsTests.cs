/*
 * Checks how GameControl maps button and axis names to keys, joystick buttons and axes for a given
 * device: the platform, the first controller's name and, on Android, the model. Each test sets the
 * device through Device, presses keys or moves axes through Input, and then reads GameControl.
 * Engine.Frame separates the press frame from the hold frame. The last test checks that, after one
 * frame, GameControl gives each active ControllerButton hint the sprite that matches the device.
 */
using System;
using UnityEngine;
using Xunit;

public class ControlsTests
{
	/// <summary>
	/// xUnit builds a new instance for each case, so every case starts after Scenes.Reset.
	/// </summary>
	public ControlsTests()
	{
		Scenes.Reset();
	}

	// The device: a platform, the first controller's name and, for Android, the device's model.
	static void Device(RuntimePlatform platform, string joystick, string model = "PC")
	{
		Application.platform = platform;
		// An empty name means no controller at all, not one unnamed controller.
		Input.joystickNames = joystick == "" ? new string[0] : new[] { joystick };
		SystemInfo.deviceModel = model;
	}

	/// <summary>
	/// Escape is Quit in the Windows editor but Pause in the player. Joystick buttons count only
	/// with a known controller name, so "" and "X" fail. One button number means different things
	/// per controller: on macOS, button 14 is Submit for the PS3 pad but not for the Wireless
	/// Controller. An AFTM Android model gets controller buttons, while a Pixel gets Escape as Quit
	/// and no joystick Submit. A name GameControl does not know, such as Jump, is never down.
	/// </summary>
	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "", KeyCode.Return, "Submit", true)]
	[InlineData(RuntimePlatform.WindowsEditor, "", KeyCode.Escape, "Quit", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", KeyCode.Escape, "Pause", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", KeyCode.UpArrow, "Action1", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", KeyCode.D, "Action2", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "Xbox 360 Controller", KeyCode.JoystickButton0, "Submit", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "Xbox 360 Controller", KeyCode.JoystickButton1, "Cancel", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "Wireless Controller", KeyCode.JoystickButton7, "Pause", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "Xbox 360 Controller", KeyCode.JoystickButton4, "Action2", true)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", KeyCode.JoystickButton0, "Submit", false)]
	[InlineData(RuntimePlatform.WindowsPlayer, "X", KeyCode.JoystickButton0, "Submit", false)]
	[InlineData(RuntimePlatform.OSXPlayer, "", KeyCode.KeypadEnter, "Submit", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "", KeyCode.LeftShift, "Action2", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "PLAYSTATION(R)3 Controller", KeyCode.JoystickButton14, "Submit", true)]
	[InlineData(RuntimePlatform.OSXEditor, "MotionJoy", KeyCode.JoystickButton13, "Cancel", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "PLAYSTATION(R)3 Controller", KeyCode.JoystickButton3, "Pause", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "PLAYSTATION(R)3 Controller", KeyCode.JoystickButton10, "Action2", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", KeyCode.JoystickButton1, "Submit", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", KeyCode.JoystickButton2, "Cancel", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", KeyCode.JoystickButton9, "Pause", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", KeyCode.JoystickButton0, "Action2", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", KeyCode.JoystickButton14, "Submit", false)]
	[InlineData(RuntimePlatform.OSXPlayer, "Xbox 360 Wired Controller", KeyCode.JoystickButton16, "Submit", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Xbox 360 Wired Controller", KeyCode.JoystickButton17, "Cancel", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Xbox 360 Wired Controller", KeyCode.JoystickButton9, "Pause", true)]
	[InlineData(RuntimePlatform.OSXPlayer, "Xbox 360 Wired Controller", KeyCode.JoystickButton18, "Action2", true)]
	[InlineData(RuntimePlatform.XBOX360, "", KeyCode.JoystickButton0, "Submit", true)]
	[InlineData(RuntimePlatform.XboxOne, "", KeyCode.JoystickButton7, "Pause", true)]
	[InlineData(RuntimePlatform.XboxOne, "", KeyCode.Return, "Submit", false)]
	[InlineData(RuntimePlatform.PS3, "", KeyCode.JoystickButton1, "Cancel", true)]
	[InlineData(RuntimePlatform.PSP2, "", KeyCode.JoystickButton0, "Action1", true)]
	[InlineData(RuntimePlatform.PS4, "", KeyCode.JoystickButton2, "Action2", true)]
	[InlineData(RuntimePlatform.Android, "AFTM", KeyCode.JoystickButton0, "Submit", true)]
	[InlineData(RuntimePlatform.Android, "AFTM", KeyCode.Escape, "Cancel", true)]
	[InlineData(RuntimePlatform.Android, "AFTM", KeyCode.UpArrow, "Action2", true)]
	[InlineData(RuntimePlatform.Android, "Pixel", KeyCode.Escape, "Quit", true)]
	[InlineData(RuntimePlatform.Android, "Pixel", KeyCode.JoystickButton0, "Submit", false)]
	[InlineData(RuntimePlatform.tvOS, "", KeyCode.JoystickButton14, "Submit", true)]
	[InlineData(RuntimePlatform.tvOS, "", KeyCode.JoystickButton0, "Pause", true)]
	[InlineData(RuntimePlatform.tvOS, "", KeyCode.JoystickButton15, "Pause", true)]
	[InlineData(RuntimePlatform.tvOS, "", KeyCode.JoystickButton4, "Action2", true)]
	[InlineData(RuntimePlatform.WiiU, "", KeyCode.Return, "Submit", false)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", KeyCode.Return, "Jump", false)]
	public void ButtonDownOnEachPlatform(RuntimePlatform platform, string joystickOrModel, KeyCode key, string button, bool down)
	{
		// For Android the case's string is the device model and no controller name is set; the
		// other platforms get the model "PC".
		bool android = platform == RuntimePlatform.Android;
		Device(platform, android ? "" : joystickOrModel, android ? joystickOrModel : "PC");
		Input.SetKey(key, true);
		// Down holds only in the frame of the press: one frame later the key is still held, yet
		// isButtonDown is false.
		Assert.Equal(down, GameControl.isButtonDown(button));
		Engine.Frame();
		Assert.False(GameControl.isButtonDown(button));
	}

	[Fact]
	public void FireTvMappingNeedsTheJoystickBuild()
	{
		// With the build set to androidAmazon, the AFTM model that answers in
		// ButtonDownOnEachPlatform maps neither buttons nor the horizontal axis.
		GamePlay.androidversion = AndroidVersion.androidAmazon;
		Device(RuntimePlatform.Android, "", "AFTM");
		Input.SetKey(KeyCode.JoystickButton0, true);
		Assert.False(GameControl.isButtonDown("Submit"));
		Assert.False(GameControl.isButton("Action1"));
		Input.SetJoystickAxis(1, 1f);
		Assert.Equal(0f, GameControl.GetAxisRaw("Horizontal"));
	}

	// Press, hold and release of Action1: "DHU" lists which of them the platform answers.
	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", KeyCode.Space, "DHU")]
	[InlineData(RuntimePlatform.WindowsPlayer, "Xbox 360 Controller", "", KeyCode.JoystickButton0, "DHU")]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", KeyCode.JoystickButton0, "")]
	[InlineData(RuntimePlatform.OSXPlayer, "", "", KeyCode.W, "DHU")]
	[InlineData(RuntimePlatform.OSXPlayer, "PLAYSTATION(R)3 Controller", "", KeyCode.JoystickButton14, "DHU")]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", "", KeyCode.JoystickButton1, "DHU")]
	[InlineData(RuntimePlatform.OSXPlayer, "Logitech Dual Action", "", KeyCode.JoystickButton16, "DHU")]
	[InlineData(RuntimePlatform.XboxOne, "", "", KeyCode.JoystickButton0, "DHU")]
	[InlineData(RuntimePlatform.PS3, "", "", KeyCode.JoystickButton0, "DHU")]
	[InlineData(RuntimePlatform.PS4, "", "", KeyCode.JoystickButton0, "DHU")]
	[InlineData(RuntimePlatform.Android, "", "AFTM", KeyCode.JoystickButton0, "DHU")]
	[InlineData(RuntimePlatform.Android, "", "Pixel", KeyCode.JoystickButton0, "")]
	[InlineData(RuntimePlatform.tvOS, "", "", KeyCode.JoystickButton14, "DHU")]
	[InlineData(RuntimePlatform.WiiU, "", "", KeyCode.Space, "")]
	public void Action1PressHoldAndRelease(RuntimePlatform platform, string joystick, string model, KeyCode key, string answers)
	{
		// Without a controller name, joystick button 0 answers nothing on Windows. Logitech Dual
		// Action on macOS uses button 16. The Pixel model and the WiiU answer nothing, not even to
		// Space.
		Device(platform, joystick, model);
		Input.SetKey(key, true);
		// In its own frame the press reads as down and not yet as up.
		Assert.Equal(answers.Contains("D"), GameControl.isButtonDown("Action1"));
		Assert.False(GameControl.isButtonUp("Action1"));
		Engine.Frame();
		Assert.Equal(answers.Contains("H"), GameControl.isButton("Action1"));
		// With the Xbox 360 Controller on Windows, button 0 also registers as a Submit press in
		// ButtonDownOnEachPlatform, yet isButton and isButtonUp never report Submit here.
		Assert.False(GameControl.isButton("Submit"));
		Input.SetKey(key, false);
		// Release is read in the same frame the key goes up, with no frame in between.
		Assert.Equal(answers.Contains("U"), GameControl.isButtonUp("Action1"));
		Assert.False(GameControl.isButtonUp("Submit"));
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", "RightArrow", 6, -1f, "Horizontal", 1f)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", "", 6, -1f, "Horizontal", -1f)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", "", 7, 1f, "Vertical", 1f)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", "", 1, 0.5f, "Horizontal", 0.5f)]
	[InlineData(RuntimePlatform.OSXPlayer, "", "", "DownArrow", 7, 1f, "Vertical", -1f)]
	[InlineData(RuntimePlatform.OSXPlayer, "Xbox 360 Wired Controller", "", "", 6, 1f, "Horizontal", 1f)]
	[InlineData(RuntimePlatform.OSXPlayer, "PLAYSTATION(R)3 Controller", "", "", 9, -1f, "Vertical", -1f)]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", "", "", 10, 1f, "Horizontal", 1f)]
	[InlineData(RuntimePlatform.OSXPlayer, "Wireless Controller", "", "", 6, 1f, "Horizontal", 0f)]
	[InlineData(RuntimePlatform.OSXPlayer, "", "", "", 8, 1f, "Horizontal", 0f)]
	[InlineData(RuntimePlatform.tvOS, "Microsoft", "", "", 7, -1f, "Vertical", -1f)]
	[InlineData(RuntimePlatform.XBOX360, "", "", "", 1, -1f, "Horizontal", -1f)]
	[InlineData(RuntimePlatform.XBOX360, "", "", "", 6, -1f, "Horizontal", 0f)]
	[InlineData(RuntimePlatform.XboxOne, "", "", "", 2, 1f, "Vertical", 1f)]
	[InlineData(RuntimePlatform.PS3, "", "", "W", 0, 0f, "Vertical", 1f)]
	[InlineData(RuntimePlatform.PS4, "", "", "", 2, 1f, "Vertical", 1f)]
	[InlineData(RuntimePlatform.Android, "", "AFTM", "", 1, 1f, "Horizontal", 1f)]
	[InlineData(RuntimePlatform.Android, "", "Pixel", "A", 1, 1f, "Horizontal", 0f)]
	[InlineData(RuntimePlatform.WiiU, "", "", "RightArrow", 1, 1f, "Horizontal", 0f)]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", "RightArrow", 1, 1f, "Jump", 0f)]
	public void AxesComeFromTheKeysThenThePlatformsController(RuntimePlatform platform, string joystick, string model, string key, int axis, float value, string name, float expected)
	{
		// A held key beats the stick: RightArrow with axis 6 at -1 gives 1 on Windows, and
		// DownArrow with axis 7 at 1 gives -1 on macOS. Stick values pass through unrounded, so
		// 0.5 stays 0.5. Each controller reads its own axis numbers: on macOS the Wireless
		// Controller takes axis 10 and ignores 6, and without a controller axis 8 is ignored.
		// XBOX360 ignores axis 6. Keys count on PS3 (W gives 1) but not on a Pixel or the WiiU.
		Device(platform, joystick, model);
		if (key != "")
		{
			// An empty key name in the case means no key is pressed.
			Input.SetKey(Enum.Parse<KeyCode>(key), true);
		}
		// In the PS3 case axis 0 sits at 0, so the result comes from the W key alone.
		Input.SetJoystickAxis(axis, value);
		Assert.Equal(expected, GameControl.GetAxisRaw(name));
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "", "", "Space_keyboard", "shift_keyboard")]
	[InlineData(RuntimePlatform.WindowsPlayer, "Wireless Controller", "", "buttonX_ps", "buttonSquare_ps")]
	[InlineData(RuntimePlatform.WindowsEditor, "Xbox 360 Controller", "", "buttonA_xbox", "buttonX_xbox")]
	[InlineData(RuntimePlatform.OSXPlayer, "MotionJoy", "", "buttonX_ps", "buttonSquare_ps")]
	[InlineData(RuntimePlatform.OSXPlayer, "Logitech Dual Action", "", "buttonA_xbox", "buttonX_xbox")]
	[InlineData(RuntimePlatform.XboxOne, "", "", "buttonA_xbox", "buttonX_xbox")]
	[InlineData(RuntimePlatform.WiiU, "", "", "wii_B_btn", "wii_Y_btn")]
	[InlineData(RuntimePlatform.PS4, "", "", "buttonX_ps", "buttonSquare_ps")]
	[InlineData(RuntimePlatform.IPhonePlayer, "", "", "singleTouch", "slideTouch")]
	[InlineData(RuntimePlatform.Android, "", "AFTM", "buttonA_xbox", "buttonX_xbox")]
	[InlineData(RuntimePlatform.tvOS, "PLAYSTATION(R)3 Controller", "", "buttonX_ps", "buttonSquare_ps")]
	[InlineData(RuntimePlatform.tvOS, "Nimbus", "", "singleTouch", "slideTouch")]
	[InlineData(RuntimePlatform.tvOS, "", "", "Space_keyboard", "shift_keyboard")]
	public void ButtonHintsFollowThePlatformAndController(RuntimePlatform platform, string joystick, string model, string jumpHint, string slideHint)
	{
		// On tvOS a PS3 pad brings PlayStation hints, Nimbus brings touch hints and no controller
		// brings keyboard hints; the AFTM Android model brings Xbox hints.
		Device(platform, joystick, model);
		tk2dSprite jump = Hint("Button1", "Space_keyboard", true);
		tk2dSprite slide = Hint("Button2", "shift_keyboard", true);
		tk2dSprite hidden = Hint("Button1", "Space_keyboard", false);
		Scenes.Make("Controls", typeof(GameControl));
		Engine.Frame();
		Assert.Equal(jumpHint, jump.CurrentSprite.name);
		Assert.Equal(slideHint, slide.CurrentSprite.name);
		// The inactive hint keeps its keyboard sprite, so only active ControllerButton objects are
		// updated.
		Assert.Equal("Space_keyboard", hidden.CurrentSprite.name);
	}

	static tk2dSprite Hint(string name, string sprite, bool active)
	{
		// Each hint is tagged ControllerButton and starts on a keyboard sprite, so a hint that
		// GameControl leaves alone still reads that sprite.
		GameObject hint = Scenes.Make(name, typeof(tk2dSprite));
		hint.tag = "ControllerButton";
		hint.SetActive(active);
		tk2dSprite s = hint.GetComponent<tk2dSprite>();
		s.SetSprite(sprite);
		return s;
	}
}
