/*
 * Checks the main and demo menu scripts in a scene built by hand: an options panel, a message box,
 * a loading screen, one clickable box collider and a camera object that carries the menu script.
 * Each test writes any PlayerPrefs it needs, builds the menu through Menu, then clicks through
 * Click. It then runs game time and checks the quit flag, the loaded level, the panel and message
 * visibility, PlayerPrefs and the host log. Menu must run before Click, because Click renames the
 * collider object that Menu creates in the fields. The Scene base resets statics and PlayerPrefs,
 * so each test starts from the same state.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// Set by Menu and read by Click and the assertions; they stay null until Menu has run.
	/// </summary>
	GameObject m_Button, m_Options, m_Message;

	/// <summary>The menu scene: OptionsGUI, a message box, a loading screen, one button 5 units ahead of the menu camera "FPSCamera".</summary>
	T Menu<T> (Action<T, Camera> setup) where T : MonoBehaviour
	{
		// The panel, message box and loading screen are built before the menu object, so they
		// already exist when the menu script first runs during the step below.
		m_Options = new GameObject("OptionsGUI");
		m_Message = new GameObject("Message");
		m_Button = new GameObject("Button");
		m_Button.AddComponent<BoxCollider>();
		// Click aims at (640, 360), the point the tests treat as screen centre. With the camera at
		// the origin, a ray through it meets this collider 5 units ahead.
		m_Button.transform.position = new Vector3(0, 0, 5);
		Level.Make<UISprite>("LoadingScreen", Vector3.zero, s => s.gameObject.AddComponent<LoadingScreen>());
		// The callback receives the newly added Camera, so each caller can wire it into the script
		// along with its other fields before the first step.
		T menu = Level.Make<T>("FPSCamera", Vector3.zero, m => { m.tag = "MainCamera"; setup(m, m.gameObject.AddComponent<Camera>()); });
		// One step lets the menu and loading screen scripts start before the test clicks anything.
		Host.Step();
		return menu;
	}

	MainMenu Main ()
	{
		// Main and Demo differ only in the menu type; both wire the camera, the message box and a
		// 0.1-second click sound.
		return Menu<MainMenu>((m, c) => { m.MyCamera = c; m.messageMain = m_Message; m.clickButton = Clip(0.1f); });
	}

	MainMenu_Demo Demo ()
	{
		// Same wiring as Main, so the demo tests reach the same fields.
		return Menu<MainMenu_Demo>((m, c) => { m.MyCamera = c; m.messageMain = m_Message; m.clickButton = Clip(0.1f); });
	}

	/// <summary>
	/// Only one collider exists, so renaming it picks which button the menu sees as clicked.
	/// Click("Options"), for example, makes the hit object's name "Options".
	/// </summary>
	void Click (string button)
	{
		m_Button.name = button;
		Host.MoveMouse(new Vector3(640, 360, 0));
		// The button is held for exactly one frame.
		Host.Press(KeyCode.Mouse0);
		Host.Step();
		// The release is not followed by a step, so the caller's next Run or Step processes it.
		Host.Release(KeyCode.Mouse0);
	}

	/// <summary>
	/// Writes the three keys the continue path reads. The cases below pair chapters with
	/// checkpoints, for example chapter 3 with checkpoint 7.
	/// </summary>
	static void Save (int chapter, int checkpoint)
	{
		PlayerPrefs.SetInt("AGameIsStarted", 1);
		PlayerPrefs.SetInt("chapterNumber", chapter);
		PlayerPrefs.SetInt("StartGame_Checkpoint", checkpoint);
	}

	/// <summary>
	/// The expected string joins hasQuit, the level name, the panel state and the message state.
	/// "False MainMenu True False" for Options means no quit, still in the menu, the panel open and
	/// the message hidden.
	/// </summary>
	[Theory]
	[InlineData("StartGame", "False MainMenu False True")]
	[InlineData("Options", "False MainMenu True False")]
	[InlineData("Quit", "True MainMenu False False")]
	[InlineData("Credits", "False Credits False False")]
	public void J1_MainMenuButtonClick (string button, string quitLevelOptionsMessage)
	{
		// The panel starts hidden, so the check after the click shows that the click changed it.
		Main();
		Assert.False(m_Options.activeSelf);
		Click(button);
		Host.Run(1.1f);
		Assert.Equal(quitLevelOptionsMessage, Host.hasQuit + " " + Application.loadedLevelName + " " + m_Options.activeSelf + " " + m_Message.activeSelf);
		// Only the StartGame case expects MainMenu.newgame to be set.
		Assert.Equal(button == "StartGame", MainMenu.newgame);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Error:"));
	}

	// Chapter and checkpoint must agree; a pair that doesn't loads nothing but the quality is saved.
	[Theory]
	[InlineData(1, 0, "Act1_1")]
	[InlineData(2, 4, "Act1_2")]
	[InlineData(3, 7, "Act1_3")]
	[InlineData(4, 11, "Act1_4")]
	[InlineData(5, 14, "Act1_5")]
	[InlineData(1, 3, "MainMenu")]
	[InlineData(5, 10, "MainMenu")]
	[InlineData(0, 0, "MainMenu")]
	public void J1_ContinueLoadsTheSavedChapter (int chapter, int checkpoint, string level)
	{
		// Quality level 2 is set before the menu exists, and every case, including a failed
		// continue, expects it saved as QualityLevel.
		Save(chapter, checkpoint);
		QualitySettings.SetQualityLevel(2);
		MainMenu menu = Main();
		Click("Continue");
		Host.Run(1.6f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Error:"));
		// The cursor is hidden and the menu camera turned off in every case, even when the level
		// stays MainMenu.
		Assert.False(Screen.showCursor);
		Assert.False(menu.MyCamera.enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("QualityLevel"));
	}

	[Fact]
	public void J1_ContinueWithoutAStartedGameDoesNothing ()
	{
		// chapterNumber is set but AGameIsStarted is not, so the continue is ignored.
		PlayerPrefs.SetInt("chapterNumber", 1);
		MainMenu menu = Main();
		Click("Continue");
		Host.Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// With the continue ignored, the camera stays on and no QualityLevel key is ever written.
		Assert.True(menu.MyCamera.enabled);
		Assert.False(PlayerPrefs.HasKey("QualityLevel"));
	}

	[Fact]
	public void J2_DemoStartGameWipesProgressKeepsSettings ()
	{
		// Progress keys and live settings are set up front. The demo's StartGame must delete the
		// progress keys but write the current quality, volume and resolution into PlayerPrefs.
		Save(1, 3);
		PlayerPrefs.SetInt("SoulNumber", 7);
		QualitySettings.SetQualityLevel(1);
		AudioListener.volume = 0.5f;
		// The leading spaces are part of the value and must come back unchanged under
		// ResolutionLevel.
		ResolutionSelection.resolutionSave = "     800 x 600";
		Demo();
		Click("StartGame");
		// The message box shows at once, before any game time passes.
		Assert.True(m_Message.activeSelf);
		Host.Run(1.1f);
		Assert.False(PlayerPrefs.HasKey("SoulNumber") || PlayerPrefs.HasKey("StartGame_Checkpoint"));
		Assert.Equal(1, PlayerPrefs.GetInt("AGameIsStarted"));
		Assert.Equal(1, PlayerPrefs.GetInt("QualityLevel"));
		Assert.Equal("     800 x 600", PlayerPrefs.GetString("ResolutionLevel"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
	}

	// The options panel's Close button hands the clicks back to the demo menu.
	[Fact]
	public void J2_DemoOptionsCloseThenQuit ()
	{
		Demo();
		// Close is a child of the options panel. Sending OnClick to it stands for a press, and the
		// later Quit click only works if the demo menu takes clicks again.
		MainMenu_CloseOptions close = Level.Child(m_Options, "Close").AddComponent<MainMenu_CloseOptions>();
		Click("Options");
		Host.Run(0.1f);
		Assert.True(m_Options.activeSelf);
		// The message is sent straight to the component, with no mouse ray involved.
		close.SendMessage("OnClick");
		Click("Quit");
		Host.Run(2.1f);
		Assert.True(Host.hasQuit && !m_Options.activeSelf);
	}

	/// <summary>
	/// Only chapter 1 with checkpoint 3 loads "Demo"; checkpoint 4, or any other chapter, leaves
	/// the demo menu in place.
	/// </summary>
	[Theory]
	[InlineData(1, 3, "Demo")]
	[InlineData(1, 4, "MainMenu")]
	[InlineData(2, 2, "MainMenu")]
	public void J2_DemoContinueLoadsDemoForChapterOne (int chapter, int checkpoint, string level)
	{
		Save(chapter, checkpoint);
		Demo();
		Click("Continue");
		Host.Run(2.1f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	/// <summary>
	/// voiceOver 1 saves 1 and voiceOver 0 saves 0. voiceOver 2 leaves CanPlayVoiceovers unset, so
	/// the default -1 comes back.
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(0, 0)]
	[InlineData(2, -1)]
	public void J3_StartGameButtonStartsANewGame (int voiceOver, int saved)
	{
		// The chapter-3 save and the soul count must all be wiped by the new game; quality 3 and
		// volume 0.4 must be saved.
		Save(3, 6);
		PlayerPrefs.SetInt("SoulNumber", 7);
		QualitySettings.SetQualityLevel(3);
		AudioListener.volume = 0.4f;
		EnableVoiceover.voiceOver = voiceOver;
		MainMenu menu = Main();
		GameObject steam = new GameObject("SteamManager");
		// The component is added by name.
		steam.AddComponent("SteamManager");
		StartGameButton button = Level.Make<StartGameButton>("Yes", Vector3.zero, b =>
		{
			b.loadingScreen = GameObject.Find("LoadingScreen");
			b.deactivatePart1 = m_Message;
			b.SteamManager = steam;
			b.mainCamera = menu.MyCamera;
		});
		// Right after OnClick, the loading sprite is on and the message and camera are off, before
		// any step.
		button.SendMessage("OnClick");
		Assert.True(GameObject.Find("LoadingScreen").GetComponent<UISprite>().enabled);
		Assert.False(m_Message.activeSelf || menu.MyCamera.enabled);
		// One step later Act1_1 is loaded and the SteamManager object is gone.
		Host.Step();
		Assert.Equal("Act1_1", Application.loadedLevelName);
		Assert.True(steam == null);
		// Unlike the demo start, chapterNumber is removed here too.
		Assert.False(PlayerPrefs.HasKey("SoulNumber") || PlayerPrefs.HasKey("StartGame_Checkpoint") || PlayerPrefs.HasKey("chapterNumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("AGameIsStarted"));
		Assert.Equal(3, PlayerPrefs.GetInt("QualityLevel"));
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(saved, PlayerPrefs.GetInt("CanPlayVoiceovers", -1));
		// Errors mentioning Steamworks are allowed; J15 shows SteamManager logging a failed init.
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Error:") && !l.Contains("Steamworks"));
	}

	/// <summary>
	/// StartGame opens the message, and while it is up an Options click leaves the panel shut.
	/// CloseMessage hides the message, after which Options opens the panel.
	/// </summary>
	[Fact]
	public void J4_CloseMessageLetsTheMenuTakeClicksAgain ()
	{
		Main();
		Click("StartGame");
		// This click comes after StartGame's message box is showing.
		Click("Options");
		Host.Step();
		Assert.False(m_Options.activeSelf);
		// The message box field is set in the callback, before OnClick is sent.
		Level.Make<CloseMessage>("Close", Vector3.zero, c => c.messageMenu = m_Message).SendMessage("OnClick");
		Assert.False(m_Message.activeSelf);
		Click("Options");
		Host.Step();
		Assert.True(m_Options.activeSelf);
	}

	/// <summary>
	/// From level 3, ToMainMenu brings level 0 back after one step; QuitGame sets hasQuit with no
	/// step at all.
	/// </summary>
	[Fact]
	public void J10_QuitGameQuitsAndToMainMenuLoadsTheMenu ()
	{
		Application.LoadLevel(3);
		Host.Step();
		// The component is added to a fresh object and clicked in the same line.
		new GameObject("ToMenu").AddComponent<ToMainMenu>().SendMessage("OnClick");
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
		// No step follows, so the quit must happen inside OnClick itself.
		new GameObject("Quit").AddComponent<QuitGame>().SendMessage("OnClick");
		Assert.True(Host.hasQuit);
	}

	/// <summary>
	/// With a saved game, the continue button is white when not hovered. Hovering turns it red and
	/// makes a one-shot sound object, and pressing X turns it translucent grey and clears
	/// AGameIsStarted.
	/// </summary>
	[Fact]
	public void J11_ContinueColourFollowsSaveHoverAndX ()
	{
		PlayerPrefs.SetInt("AGameIsStarted", 1);
		Main();
		// The black start colour means any white seen later was set by the script.
		m_Button.AddComponent<Renderer>().material.color = Color.black;
		m_Button.AddComponent<ColorChangeForContinue>().selected = Clip();
		Host.MoveMouse(Vector3.zero);
		Host.Step();
		// The material is read once, so each later check looks at the same instance.
		Material look = m_Button.renderer.material;
		Assert.Equal(Color.white, look.color);
		Host.MoveMouse(new Vector3(640, 360, 0));
		Host.Step();
		Assert.Equal(new Color(1, 0, 0, 1), look.color);
		Assert.NotNull(GameObject.Find("One shot audio"));
		Host.MoveMouse(Vector3.zero);
		Host.Step();
		Assert.Equal(Color.white, look.color);
		// X is pressed without a release; one step is enough for the change.
		Host.Press(KeyCode.X);
		Host.Step();
		Assert.Equal(new Color(0.28f, 0.28f, 0.28f, 0.7f), look.color);
		Assert.Equal(0, PlayerPrefs.GetInt("AGameIsStarted"));
	}

	// From the menu (level 0) the screen shows but nothing loads; the caller loads the level.
	[Theory]
	[InlineData(0, 0)]
	[InlineData(2, 3)]
	public void J13_LoadingScreenHidesCursorDropsPlayerLoadsNext (int level, int next)
	{
		// Level 0 should show the screen without loading anything; level 2 should load level 3 a
		// step after activation.
		Application.LoadLevel(level);
		Host.Step();
		// The player is registered in StaticVariableManager, which the activation is expected to
		// destroy.
		GameObject player = StaticVariableManager.player = new GameObject("AdvancedDemoPlayer(Clone)");
		LoadingScreen screen = Level.Make<UISprite>("LoadingScreen", Vector3.zero).gameObject.AddComponent<LoadingScreen>();
		Host.Step();
		Assert.False(screen.loadingSprite.enabled);
		screen.ActivateLoadingScreen();
		Assert.True(screen.loadingSprite.enabled);
		Assert.False(Screen.showCursor);
		// Activation also sets ScryingWeapon.cameFromMirror.
		Assert.True(ScryingWeapon.cameFromMirror);
		Host.Step();
		// The player is gone only after the step that follows activation.
		Assert.True(player == null);
		Assert.Equal(next, Application.loadedLevel);
	}
}
