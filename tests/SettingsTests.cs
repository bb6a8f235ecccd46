/*
 * Checks the settings and intro scripts by building only the objects each one needs. Each test
 * drives the script by sending OnClick or other messages, or by running game time, then checks
 * PlayerPrefs, QualitySettings, Screen and audio state, and which label objects are active.
 * Quality labels are wired into script fields by reflection in Labels and read back through Shown.
 * The six names therefore serve as field names, object names and expected output at once.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : Scene
{
	/// <summary>
	/// Listed in quality-index order, 0 to 5; Shown and Array.IndexOf rely on this order.
	/// </summary>
	static readonly string[] s_Qualities = { "fastest", "fast", "simple", "good", "beautiful", "fantastic" };

	/// <summary>The six quality labels, assigned to the script's fields of the same names.</summary>
	static GameObject[] Labels (Component script)
	{
		// GetField with no binding flags finds only public fields, so each quality script must
		// expose all six names as public fields.
		GameObject[] labels = new GameObject[6];
		for (int i = 0; i < 6; i++)
			script.GetType().GetField(s_Qualities[i]).SetValue(script, labels[i] = new GameObject(s_Qualities[i]));
		return labels;
	}

	static string Shown (GameObject[] labels)
	{
		// Joins the names of the active labels in index order, for example "beautiful". It gives
		// "" when none is active.
		return string.Join(",", labels.Where(l => l.activeSelf).Select(l => l.name));
	}

	/// <summary>
	/// Covers three ways to close the options. CloseOptions reacts to the optionsVisible flag on
	/// the next step, and the PauseMenu Back button and MainMenu_CloseOptions Close button react to
	/// OnClick. Each hides the panel and clears the open flags.
	/// </summary>
	[Fact]
	public void J5_OptionsCloseByEscapeCloseButtonAndPauseButton ()
	{
		GameObject panel = new GameObject("OptionsGUI");
		PauseMenu back = Level.Child(panel, "Back").AddComponent<PauseMenu>();
		MainMenu_CloseOptions close = Level.Child(panel, "Close").AddComponent<MainMenu_CloseOptions>();
		new GameObject("Start").AddComponent<CloseOptions>();
		Host.Step();
		// The flags are set after one step, so CloseOptions is already running when it sees them.
		StartGame.optionsVisible = StartGame.optionsAreOpen = ScryingWeapon.journalOn = true;
		Host.Step();
		Assert.False(panel.activeSelf || StartGame.optionsAreOpen || ScryingWeapon.journalOn);
		Assert.True(Screen.lockCursor);
		// The panel is reopened and the flags are reset so Back starts from an open state.
		panel.SetActive(true);
		Screen.lockCursor = StartGame.optionsVisible = false;
		StartGame.optionsAreOpen = MainMenu.options = true;
		back.SendMessage("OnClick");
		Assert.False(panel.activeSelf || StartGame.optionsAreOpen || MainMenu.options);
		Assert.True(StartGame.optionsVisible && Screen.lockCursor);
		// MainMenu.deactivate is set too, so Close must clear it as well.
		panel.SetActive(true);
		StartGame.optionsAreOpen = MainMenu.options = MainMenu.deactivate = true;
		close.SendMessage("OnClick");
		Assert.False(panel.activeSelf || StartGame.optionsAreOpen || MainMenu.options || MainMenu.deactivate);
	}

	/// <summary>
	/// Decrease gives 4, so the run starts at level 5. Each button saves the new level and shows
	/// only its label, and PauseMenu_Graphics applies a saved level on start.
	/// </summary>
	[Fact]
	public void J6_QualityButtonsStepSaveAndLabelAndLoadApplies ()
	{
		DecreaseGraphics down = new GameObject("Down").AddComponent<DecreaseGraphics>();
		// The labels are wired into the decrease script before its click.
		GameObject[] labels = Labels(down);
		down.SendMessage("OnClick");
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Equal(4, PlayerPrefs.GetInt("QualityLevel"));
		Assert.Equal("beautiful", Shown(labels));
		IncreaseGraphics up = new GameObject("Up").AddComponent<IncreaseGraphics>();
		labels = Labels(up);
		up.SendMessage("OnClick");
		Assert.Equal(5, PlayerPrefs.GetInt("QualityLevel"));
		Assert.Equal("fantastic", Shown(labels));
		// A saved level of 1 must be applied and labelled "fast" when the graphics script starts.
		PlayerPrefs.SetInt("QualityLevel", 1);
		Level.Make<PauseMenu_Graphics>("Graphics", Vector3.zero, g => labels = Labels(g));
		Host.Step();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal("fast", Shown(labels));
	}

	// At either end the level stays put, is saved as it is and its label stays shown.
	[Theory]
	[InlineData(0, false, "fastest")]
	[InlineData(5, true, "fantastic")]
	public void J6_QualityStepStaysInRange (int start, bool increase, string label)
	{
		// 0 with decrease, or 5 with increase, tries to step past an end.
		QualitySettings.SetQualityLevel(start);
		GameObject button = new GameObject("Button");
		// The cast gives the conditional a common type, Component.
		GameObject[] labels = Labels(increase ? (Component)button.AddComponent<IncreaseGraphics>() : button.AddComponent<DecreaseGraphics>());
		button.SendMessage("OnClick");
		Assert.Equal(label, Shown(labels));
		Assert.Equal(Array.IndexOf(s_Qualities, label), PlayerPrefs.GetInt("QualityLevel"));
	}

	/// <summary>
	/// The two language entries named as resolutions become the popup's two items. The saved choice
	/// is shown behind a colour tag, and picking "     800 x 600" saves it and resizes the screen
	/// to 800 by 600.
	/// </summary>
	[Fact]
	public void J7_ResolutionChoiceSavedAppliedAndLabelled ()
	{
		PlayerPrefs.SetString("ResolutionLevel", "     1024 x 768");
		Level.Make<Localization>("Localization", Vector3.zero, l =>
		{
			// The names keep their leading spaces, which must match the saved strings exactly.
			l.languages = new[] { new TextAsset { name = "     800 x 600" }, new TextAsset { name = "     1024 x 768" } };
			l.currentLanguage = "     1024 x 768";
		});
		UILabel label = new GameObject("Label").AddComponent<UILabel>();
		ResolutionSelection selection = Level.Make<ResolutionSelection>("Resolution", Vector3.zero, r => r.resolutionText = label);
		Host.Step();
		// The label shows the saved entry with a colour tag in front of it.
		Assert.Equal("[F0B700]     1024 x 768", label.text);
		UIPopupList list = selection.GetComponent<UIPopupList>();
		Assert.Equal(2, list.items.Count);
		// Setting the popup value is enough to save and apply the resolution; no step is needed.
		list.value = "     800 x 600";
		Assert.Equal("     800 x 600", PlayerPrefs.GetString("ResolutionLevel"));
		Assert.Equal(800, Screen.width);
		Assert.Equal(600, Screen.height);
	}

	/// <summary>
	/// The toggle starts off, with the off object shown. The first click saves 1 and swaps the
	/// objects; the second sets the static and the saved value back to 0.
	/// </summary>
	[Fact]
	public void J8_VoiceoverToggle ()
	{
		GameObject on = new GameObject("On"), off = new GameObject("Off");
		EnableVoiceover toggle = Level.Make<EnableVoiceover>("Voice", Vector3.zero, v => { v.activated = on; v.deactivated = off; });
		Host.Step();
		Assert.False(on.activeSelf);
		Assert.True(off.activeSelf);
		toggle.SendMessage("OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("CanPlayVoiceovers"));
		Assert.True(on.activeSelf);
		Assert.False(off.activeSelf);
		toggle.SendMessage("OnClick");
		Assert.Equal(0, EnableVoiceover.voiceOver);
		Assert.Equal(0, PlayerPrefs.GetInt("CanPlayVoiceovers"));
	}

	/// <summary>
	/// Mute sets the listener volume, the saved SoundVolume and NGUI's volume to 0. The indicator
	/// shows on the next step.
	/// </summary>
	[Fact]
	public void J9_MuteSoundAndMutedIndicator ()
	{
		GameObject muted = new GameObject("Muted");
		Level.Make<SoundMuted>("Indicator", Vector3.zero, s => s.isMuted = muted);
		Host.Step();
		Assert.False(muted.activeSelf);
		new GameObject("Mute").AddComponent<MuteSound>().SendMessage("OnClick");
		Assert.Equal(0f, AudioListener.volume);
		// The default of 1 means a 0 here can only come from a saved value.
		Assert.Equal(0f, PlayerPrefs.GetFloat("SoundVolume", 1));
		Assert.Equal(0f, NGUITools.soundVolume);
		Host.Step();
		Assert.True(muted.activeSelf);
	}

	/// <summary>
	/// Each widget's object is also the matching logo object, so alpha and destruction can be
	/// checked on the same objects.
	/// </summary>
	static LogoShowcase Logos ()
	{
		return Level.Make<LogoShowcase>("Logos", Vector3.zero, l =>
		{
			l.label = new GameObject("Label");
			l.cube = new GameObject("Cube");
			l.title = new GameObject("Title");
			l.widget1 = new GameObject("Welveria").AddComponent<UIWidget>();
			l.widget2 = new GameObject("Bulky").AddComponent<UIWidget>();
			// welveriaLogo and bulkyLogo point at the widgets' own objects.
			l.welveriaLogo = l.widget1.gameObject;
			l.bulkyLogo = l.widget2.gameObject;
		});
	}

	/// <summary>
	/// The first logo is fully shown by about 3 seconds, and by about 7 seconds it is gone and the
	/// second is fully shown. By about 9.1 seconds the title is up, the logos and label are
	/// destroyed and the cube is hidden.
	/// </summary>
	[Fact]
	public void J12_LogosFadeInAndOutThenTitle ()
	{
		LogoShowcase logos = Logos();
		Host.Step();
		Assert.True(logos.cube.activeSelf && logos.label.activeSelf);
		Assert.False(logos.title.activeSelf);
		// 2.99 seconds: the first logo's alpha is 1 to two places.
		Host.Run(2.99f);
		Assert.Equal(1f, logos.widget1.alpha, 2);
		// 6.99 seconds in total.
		Host.Run(4);
		Assert.Equal(0f, logos.widget1.alpha, 2);
		Assert.Equal(1f, logos.widget2.alpha, 2);
		// 9.09 seconds in total.
		Host.Run(2.1f);
		Assert.True(logos.title.activeSelf);
		Assert.True(logos.label == null && logos.bulkyLogo == null && logos.welveriaLogo == null);
		Assert.False(logos.cube.activeSelf);
	}

	// Escape skips to the title; a later visit shows the title at once, without the logos.
	[Fact]
	public void J12_EscapeSkipsAndLogosPlayOncePerRun ()
	{
		LogoShowcase logos = Logos();
		Host.Run(1.5f);
		Host.Press(KeyCode.Escape);
		Host.Step();
		Host.Release(KeyCode.Escape);
		Host.Step();
		Assert.True(logos.title.activeSelf);
		Assert.True(logos.label == null && logos.welveriaLogo == null);
		// The first showcase ends before the second is built in the same run.
		Host.Run(9);
		// The later showcase must go straight to the title, without the intro.
		LogoShowcase again = Logos();
		Host.Run(10);
		Assert.False(again.cube.activeSelf || again.label.activeSelf);
		// An alpha of exactly 0 means the first logo never faded in.
		Assert.Equal(0f, again.widget1.alpha);
		Assert.True(again.title.activeSelf);
	}

	/// <summary>
	/// While the cursor is unlocked, the system cursor is hidden and the image is drawn once per
	/// frame at the mouse position. Once the cursor is locked, nothing is drawn.
	/// </summary>
	[Fact]
	public void J14_CursorDrawnAtMouseWhileUnlocked ()
	{
		Texture2D image = new Texture2D(46, 46);
		Level.Make<MousePointer>("Pointer", Vector3.zero, p => p.cursorImage = image);
		Host.MoveMouse(new Vector3(100, 200, 0));
		Host.Step();
		Assert.False(Screen.showCursor);
		Assert.Single(GUI.drawn);
		Assert.Equal(image, GUI.drawn[0].Value);
		Rect at = GUI.drawn[0].Key;
		// GUI's y axis runs downward, so a mouse y of 200 on a 720-pixel-high screen gives 720 -
		// 200 = 520. The size is the image's 46 by 46.
		Assert.Equal(new[] { 100f, 520f, 46f, 46f }, new[] { at.x, at.y, at.width, at.height });
		// Locking the cursor stops the drawing on the next frame.
		Screen.lockCursor = true;
		Host.Step();
		Assert.Empty(GUI.drawn);
	}

	// Focus relocks the cursor 0.1 s later, except in the menu (0), the credits (6), the journal and the options.
	[Theory]
	[InlineData(2, false, false, true)]
	[InlineData(0, false, false, false)]
	[InlineData(6, false, false, false)]
	[InlineData(2, true, false, false)]
	[InlineData(2, false, true, false)]
	public void J14_FocusRelocksTheCursorOnlyInPlay (int level, bool journal, bool options, bool locked)
	{
		// Level 2 is play; the menu (0) and credits (6) never relock.
		Application.LoadLevel(level);
		Host.Step();
		ScryingWeapon.journalOn = journal;
		StartGame.optionsAreOpen = options;
		MousePointer pointer = new GameObject("Pointer").AddComponent<MousePointer>();
		// Focus is delivered as a message, as the engine would send it.
		pointer.SendMessage("OnApplicationFocus", true);
		// 0.2 seconds covers the 0.1-second delay before the relock.
		Host.Run(0.2f);
		Assert.Equal(locked, Screen.lockCursor);
	}

	/// <summary>
	/// Of two SteamManager objects, the second is destroyed and the first keeps its component. The
	/// failed Steam init logs one error, and the game loads level 1 without quitting.
	/// </summary>
	[Fact]
	public void J15_SteamManagerKeepsOneInstanceAndTheGameGoesOn ()
	{
		GameObject first = new GameObject("SteamManager"), second = new GameObject("SteamManager");
		first.AddComponent("SteamManager");
		second.AddComponent("SteamManager");
		Application.LoadLevel(1);
		Host.Run(0.1f);
		Assert.True(first != null && first.GetComponent(System.Type.GetType("SteamManager, Game")) != null);
		Assert.True(second == null);
		Assert.False(Host.hasQuit);
		// Exactly one init error is logged, even though two managers existed.
		Assert.Single(Host.log, l => l.StartsWith("Error: [Steamworks.NET] SteamAPI_Init() failed"));
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// The listener is off when the camera starts and turns on between 0.9 and 1.1 seconds.
	/// </summary>
	[Fact]
	public void J16_ListenerOffForTheFirstSecond ()
	{
		AudioListener listener = Level.Make<AudioListener>("Camera", Vector3.zero, l => l.gameObject.AddComponent<StartGame_Sound>());
		Assert.False(listener.enabled);
		// 0.9 seconds is still before the switch-on.
		Host.Run(0.9f);
		Assert.False(listener.enabled);
		Host.Run(0.2f);
		Assert.True(listener.enabled);
	}
}
