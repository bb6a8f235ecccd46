/*
 * Checks the level-flow scripts by spawning the player through the shared Scene helpers, then
 * stepping or running the host and reading back positions, prefs, statics and object activity. The
 * tests cover chapter start, checkpoints, respawn spots, weapon grants, the evil twin, the intro
 * cutscene, door and gate state, and the chapter-end load. Each test writes the prefs and statics
 * it needs before Spawn or Level.Make creates the scripts that read them. TwinScene and Cutscene
 * build the larger fixtures that two tests each share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelFlowTests : Scene
{
	/// <summary>
	/// Bare marker object with a position and tag, used for spawn spots, doors, gates and barriers.
	/// </summary>
	static GameObject At (string name, Vector3 pos, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		go.tag = tag;
		return go;
	}

	static StartGame Game ()
	{
		// StartGame lives on the object named Start, the same object HudTests reads
		// HUDIndicatorManager from.
		return GameObject.Find("Start").GetComponent<StartGame>();
	}

	[Fact]
	public void J17_StartSpawnsAtChapterStartSavesChapterAndRestoresVolume ()
	{
		PlayerPrefs.SetFloat("SoundVolume", 0.6f);
		PlayerPrefs.SetInt("CanPlayVoiceovers", 1);
		// Loading level 3 is what makes the start script save 3 as the chapter number.
		Application.LoadLevel(3);
		Host.Step();
		StartGame game = Level.Start(Level.PlayerPrefab(), new Vector3(5, 0, 0));
		game.line1 = Clip();
		Host.Step();
		// Volume is muted right after start. It returns to the saved 0.6 only after the spawn
		// delay of about 2 s, when the player is also placed and the voice line plays.
		Assert.Equal(0f, AudioListener.volume);
		Host.Run(2.1f);
		Assert.Equal(new Vector3(5, 0, 0), GameObject.Find("AdvancedDemoPlayer(Clone)").transform.position);
		Assert.Equal(3, PlayerPrefs.GetInt("chapterNumber"));
		Assert.Equal(0.6f, AudioListener.volume);
		Assert.Same(game.line1, GameObject.Find("One shot audio").GetComponent<AudioSource>().clip);
	}

	/// <summary>
	/// Rows are chapter, saved checkpoint and the marker the player should stand on. Markers 1 to 4
	/// sit at z 10 to 40, and a 0 row expects the origin. For example, chapter 3 with checkpoint 7
	/// places the player at (0, 1.5, 30): the expected height is 1.5 although the marker is at 3.
	/// </summary>
	[Theory]
	[InlineData(2, 2, 0)] [InlineData(1, 1, 1)] [InlineData(2, 4, 2)] [InlineData(3, 7, 3)] [InlineData(4, 11, 4)]
	public void J17_PlayerSpawnsPerChapterAndCheckpoint (int chapter, int checkpoint, int marker)
	{
		PlayerPrefs.SetInt("StartGame_Checkpoint", checkpoint);
		GameObject player = Spawn(chapter, new Vector3(0, 3, 10), new Vector3(0, 3, 20), new Vector3(0, 3, 30), new Vector3(0, 3, 40));
		Assert.Equal(new Vector3(0, marker == 0 ? 0 : 1.5f, 10 * marker), player.transform.position);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void J17_ResumesSaveUnlessFromMirror (bool fromMirror, bool resumed)
	{
		// The resume flag is set in both rows. Arriving from the mirror suppresses resuming, and
		// the mirror flag is cleared either way.
		PlayerPrefs.SetInt("__RESUME__", 1);
		ScryingWeapon.cameFromMirror = fromMirror;
		Spawn();
		Assert.Equal(resumed, Host.log.Contains("LevelSerializer: resuming the saved level"));
		Assert.False(ScryingWeapon.cameFromMirror);
	}

	[Fact]
	public void J18_EscapeOpensOptionsInGame ()
	{
		Spawn();
		StartGame game = Game();
		Assert.False(game.optionMenu.activeSelf);
		// Press and release are stepped apart, as in HudTests.Tap.
		Host.Press(KeyCode.Escape);
		Host.Step();
		Host.Release(KeyCode.Escape);
		Host.Step();
		Assert.True(game.optionMenu.activeSelf);
		Assert.True(StartGame.optionsAreOpen);
		Assert.True(ScryingWeapon.optionsAreOn);
	}

	/// <summary>
	/// Builds the twin fixture by assigning the twin prefab, smoke, sound and five spawn markers.
	/// It then kills the player three times, each followed by 3.1 s for the respawn.
	/// </summary>
	static GameObject TwinScene ()
	{
		GameObject player = Spawn();
		StartGame game = Game();
		game.evilTwin = Host.Prefab("AIEvilTwin");
		game.ParticlePrefab = Host.Prefab("Smoke");
		game.spawnTwinSound = Clip();
		game.noCheckpointSpawnEvilHere = At("Evil0", new Vector3(0, 0, 50));
		game.spawnEvilHere1 = At("Evil1", new Vector3(10, 0, 50));
		game.spawnEvilHere2 = At("Evil2", new Vector3(20, 0, 50));
		game.spawnEvilHere3 = At("Evil3", new Vector3(30, 0, 50));
		game.spawnEvilHere4 = At("Evil4", new Vector3(40, 0, 50));
		for (int i = 0; i < 3; i++)
		{
			player.SendMessage("Damage", 1f);
			Host.Run(3.1f);
		}
		return player;
	}

	[Fact]
	public void J19_EveryThirdDeathSpawnsEvilTwinRemovedAfter110s ()
	{
		GameObject player = TwinScene();
		// Right after the third death no twin exists yet. It appears within the next second, with
		// a warning message and the spawn sound.
		Assert.Null(GameObject.Find("AIEvilTwin(Clone)"));
		Host.Run(1);
		Vector3 spot = GameObject.Find("AIEvilTwin(Clone)").transform.position;
		Assert.Equal("A disturbing presence is close!", Message(player));
		Assert.Same(Game().spawnTwinSound, GameObject.Find("One shot audio").GetComponent<AudioSource>().clip);
		// After 110 s the twin is removed, smoke is left where it stood, and a second message
		// follows.
		Host.Run(110, 0.1f);
		Assert.Null(GameObject.Find("AIEvilTwin(Clone)"));
		Assert.Equal(spot, GameObject.Find("Smoke(Clone)").transform.position);
		Assert.Equal("The dark presence is gone!", Message(player));
	}

	/// <summary>
	/// Respawn positions 1 to 4 pick spawnEvilHere1 to spawnEvilHere4, whose markers sit at x 10 to
	/// 40.
	/// </summary>
	[Theory]
	[InlineData(1, 10)] [InlineData(2, 20)] [InlineData(3, 30)] [InlineData(4, 40)]
	public void J19_EvilTwinSpotPerRespawnPosition (int position, float x)
	{
		StartGame.resurectPosition = position;
		TwinScene();
		Host.Run(1);
		Assert.Equal(new Vector3(x, 0, 50), GameObject.Find("AIEvilTwin(Clone)").transform.position);
	}

	[Fact]
	public void J20_ProgressReadFromPrefsAndPlayerFound ()
	{
		// These prefs are copied into StaticVariableManager during spawn, along with the player
		// reference.
		PlayerPrefs.SetInt("SoulNumber", 7);
		PlayerPrefs.SetInt("BodyNumber", 3);
		PlayerPrefs.SetInt("CanPlayVoiceovers", 1);
		GameObject player = Spawn();
		Assert.Equal(7, StaticVariableManager.soulNumber);
		Assert.Equal(3, StaticVariableManager.bodyParts);
		Assert.Equal(1, StaticVariableManager.canPlayVoiceover);
		Assert.Same(player, StaticVariableManager.player);
	}

	[Fact]
	public void J21_HigherCheckpointLightsSavesAndLowerIsIgnored ()
	{
		GameObject player = Spawn();
		// Checkpoint 2 is reached first, so touching checkpoint 1 afterwards tests that a lower
		// number is ignored. Its candle stays unlit and the stored checkpoint stays 2.
		Checkpoint second = Level.Checkpoint(2, new Vector3(0, 0, 20));
		Checkpoint first = Level.Checkpoint(1, new Vector3(0, 0, 10));
		MoveTo(player, new Vector3(0, 0, 20));
		Assert.True(second.candle1_lit.activeSelf);
		Assert.Equal("Progress saved!", Message(player));
		Assert.Equal(2, PlayerPrefs.GetInt("StartGame_Checkpoint"));
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.False(first.candle1_lit.activeSelf);
		Assert.Equal(2, StartGame.Checkpoint);
	}

	[Fact]
	public void J21_CheckpointSavesHpProgressAndRespawnPoint ()
	{
		GameObject player = Spawn();
		StaticVariableManager.soulNumber = 9;
		CheckForAGun.weapon2 = 1;
		// Damage of 0.4 leaves 0.6 HP. The checkpoint saves that value along with the souls,
		// weapon2 and a maximum mana of 100.
		player.SendMessage("Damage", 0.4f);
		Level.Checkpoint(1, new Vector3(0, 0, 20));
		MoveTo(player, new Vector3(0, 0, 20));
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("vp_DamageHandler_currentHP"), 3);
		Assert.Equal(9, PlayerPrefs.GetInt("SoulNumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("weapon2"));
		Assert.Equal(100, PlayerPrefs.GetInt("HUDManaManager_maximumMana"));
		// Dying past the checkpoint respawns the player at its position after 3.1 s, and a fresh
		// Spawn reads the saved 0.6 HP back.
		MoveTo(player, new Vector3(0, 0, 40));
		player.SendMessage("Damage", 1f);
		Host.Run(3.1f);
		Assert.Equal(new Vector3(0, 0, 20), player.transform.position);
		Assert.Equal(0.6f, Spawn().GetComponent<vp_PlayerDamageHandler>().m_CurrentHealth, 3); // a reload
	}

	[Fact]
	public void J21_PassedCheckpointsStartLit ()
	{
		// With checkpoint 3 saved, checkpoint 3 starts lit with its unlit candle hidden and
		// checkpoint 4 starts unlit. Walking through checkpoint 3 again posts no message.
		PlayerPrefs.SetInt("StartGame_Checkpoint", 3);
		GameObject player = Spawn(2);
		Checkpoint passed = Level.Checkpoint(3, new Vector3(0, 0, 20));
		Checkpoint next = Level.Checkpoint(4, new Vector3(0, 0, 30));
		Host.Step();
		Assert.True(passed.candle1_lit.activeSelf);
		Assert.False(passed.candle1.activeSelf);
		Assert.False(next.candle1_lit.activeSelf);
		MoveTo(player, new Vector3(0, 0, 20));
		Assert.Null(Message(player));
	}
	[Fact]
	public void J22_SavedWeaponsAmmoRestoredAndLevelWeaponsGranted ()
	{
		// Saved weapon flags and ammo come back as items. Chapter 2 from checkpoint 3 also grants
		// the torch carrier.
		PlayerPrefs.SetInt("weapon1", 1);
		PlayerPrefs.SetInt("weapon2", 1);
		PlayerPrefs.SetInt("HUDRevolverClips_numberClips", 2);
		PlayerPrefs.SetInt("HUDRevolverClips_numberBullets", 6);
		PlayerPrefs.SetInt("StartGame_Checkpoint", 3);
		vp_FPPlayerEventHandler events = Spawn(2).GetComponent<vp_FPPlayerEventHandler>();
		Assert.Equal(1, events.items["1Axe"]);
		Assert.Equal(1, events.items["2Revolver"]);
		Assert.Equal(1, events.items["6TorchCarrier"]);
		Assert.Equal(2, events.items["AmmoClip"]);
		Assert.Equal(6, events.ammo["2Revolver"]);
		// Both label fields share one UILabel, so the test only sees whichever text is written
		// last.
		UILabel clips = Level.Make<HUDRevolverClips>("RevolverHUD", Vector3.zero, h => h.revolverClips = h.revolverBullets = h.gameObject.AddComponent<UILabel>()).revolverClips;
		Host.Step();
		Assert.Equal("[FF0000]6", clips.text); // the bullets drawn over the clips
		// Passing checkpoint 4 writes the restored clip and bullet counts back to prefs unchanged.
		Level.Checkpoint(4, new Vector3(0, 0, 20));
		MoveTo(events.gameObject, new Vector3(0, 0, 20));
		Assert.Equal(2, PlayerPrefs.GetInt("HUDRevolverClips_numberClips"));
		Assert.Equal(6, PlayerPrefs.GetInt("HUDRevolverClips_numberBullets"));
	}

	/// <summary>
	/// Rows are level, saved checkpoint and the owned weapons, sorted and joined by spaces with
	/// AmmoClip left out. For example, level 4 gains 4Svalinn when the checkpoint goes from 8 to 9.
	/// </summary>
	[Theory]
	[InlineData(1, 0, "")]
	[InlineData(3, 5, "1Axe 2Revolver 6TorchCarrier 7Scrying")]
	[InlineData(4, 8, "1Axe 2Revolver 3EgyptianTrap 6TorchCarrier 7Scrying")]
	[InlineData(4, 9, "1Axe 2Revolver 3EgyptianTrap 4Svalinn 6TorchCarrier 7Scrying")]
	[InlineData(5, 12, "1Axe 2Revolver 3EgyptianTrap 4Svalinn 5Ectoplasm 6TorchCarrier 7Scrying")]
	public void J22_WeaponsGrantedByLevelAndCheckpoint (int level, int checkpoint, string weapons)
	{
		PlayerPrefs.SetInt("StartGame_Checkpoint", checkpoint);
		vp_FPPlayerEventHandler events = Spawn(level).GetComponent<vp_FPPlayerEventHandler>();
		// Items with a count of 0 are filtered out, so only granted weapons appear.
		Assert.Equal(weapons, string.Join(" ", events.items.Where(i => i.Value > 0 && i.Key != "AmmoClip").Select(i => i.Key).OrderBy(k => k)));
	}

	[Fact]
	public void J23_FirstTouchStoresRespawnPosition ()
	{
		GameObject player = Spawn();
		// Each trigger writes its position on entry. Re-entering Resurect2 after Resurect3 leaves
		// 3, so only a trigger's first touch counts.
		Level.Trigger<ResurectTouch>("Resurect2", new Vector3(0, 0, 10), 2, r => r.position = 2);
		Level.Trigger<ResurectTouch>("Resurect3", new Vector3(0, 0, 20), 2, r => r.position = 3);
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.Equal(2, StartGame.resurectPosition);
		MoveTo(player, new Vector3(0, 0, 20));
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.Equal(3, StartGame.resurectPosition);
	}

	[Fact]
	public void J24_SaveStartChapterRemovedWhenPlayerEnters ()
	{
		GameObject player = Spawn();
		Level.Trigger<SaveStartChapter>("SaveStart", new Vector3(0, 0, 10), 2);
		// A crate with a rigidbody entering the trigger does not remove it. Only the player does.
		GameObject crate = At("Crate", new Vector3(0, 0, 20));
		crate.AddComponent<BoxCollider>();
		crate.AddComponent<Rigidbody>();
		MoveTo(crate, new Vector3(0, 0, 10));
		Assert.NotNull(GameObject.Find("SaveStart"));
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.Null(GameObject.Find("SaveStart"));
	}

	static StartAnimation Cutscene ()
	{
		// The cutscene camera carries the post effects and a disabled Animator that the intro
		// switches on later. The breathing clip is supplied as well.
		return Level.Make<StartAnimation>("Intro", Vector3.zero, s =>
		{
			s.camera = At("CutsceneCamera", Vector3.zero);
			s.camera.AddComponent<Camera>();
			s.camera.AddComponent<PP_Amnesia>();
			s.camera.AddComponent<PP_Wiggle>();
			s.camera.AddComponent<Animator>().enabled = false;
			s.breathing = Clip();
		});
	}

	[Fact]
	public void J25_CutscenePlaysAtCheckpoint0ThenReturnsControl ()
	{
		GameObject player = Spawn();
		Camera game = player.GetComponentInChildren<Camera>();
		GameObject cam = Cutscene().camera;
		// While the intro runs, the game camera is off and the Horizontal axis reads 0 even though
		// it was set to 1.
		Host.SetAxis("Horizontal", 1);
		Host.Step();
		Assert.False(game.enabled);
		Assert.Equal(0f, Input.GetAxis("Horizontal"));
		// At 2 s the animator is on and the amnesia effect is off. By 10.35 s control returns, the
		// cutscene camera is off and the Intro object is destroyed.
		Host.Run(2);
		Assert.True(cam.GetComponent<Animator>().enabled);
		Assert.False(cam.GetComponent<PP_Amnesia>().enabled);
		Host.Run(8.35f);
		Assert.True(game.enabled);
		Assert.False(cam.GetComponent<Camera>().enabled);
		Assert.False(StartAnimation.startScene);
		Assert.Null(GameObject.Find("Intro"));
	}

	[Fact]
	public void J25_NoCutsceneFromACheckpoint ()
	{
		// From checkpoint 1 the intro does not play, and the game camera stays on after 3 s.
		PlayerPrefs.SetInt("StartGame_Checkpoint", 1);
		GameObject player = Spawn();
		Cutscene();
		Host.Run(3);
		Assert.True(player.GetComponentInChildren<Camera>().enabled);
		Assert.False(StartAnimation.startScene);
	}

	[Fact]
	public void J26_LevelStateFromCheckpointAndLastGate ()
	{
		// At checkpoint 9 in chapter 4, the barrier drops between 0.9 s and 1.1 s and the open
		// doors replace the closed ones.
		PlayerPrefs.SetInt("StartGame_Checkpoint", 9);
		GameObject player = Spawn(4);
		AfterLoadCh4 ch4 = Level.Make<AfterLoadCh4>("AfterLoad", Vector3.zero, a =>
		{
			a.barrier = At("Barrier", Vector3.zero);
			a.doorAopen = At("DoorAOpen", Vector3.zero);
			a.doorBopen = At("DoorBOpen", Vector3.zero);
			a.doorAclosed = At("DoorAClosed", Vector3.zero);
			a.doorBclosed = At("DoorBClosed", Vector3.zero);
			a.doorAopen.SetActive(false);
			a.doorBopen.SetActive(false);
		});
		OpenLastGateCH5 gate = Level.Trigger<OpenLastGateCH5>("Gate", new Vector3(0, 0, 10), 2, g =>
		{
			g.gateLeft = At("GateLeft", Vector3.zero);
			g.gateRight = At("GateRight", Vector3.zero);
		});
		// While an object tagged DementedHulk exists, entering the gate trigger leaves the gates
		// shut. Once it is destroyed, leaving and re-entering opens both halves.
		GameObject hulk = At("Hulk", new Vector3(0, 0, 50), "DementedHulk");
		Host.Run(0.9f);
		Assert.True(ch4.barrier.activeSelf);
		Host.Run(0.2f);
		Assert.False(ch4.barrier.activeSelf);
		Assert.True(ch4.doorAopen.activeSelf && ch4.doorBopen.activeSelf);
		Assert.False(ch4.doorAclosed.activeSelf || ch4.doorBclosed.activeSelf);
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.True(gate.gateLeft.activeSelf);
		Object.Destroy(hulk);
		MoveTo(player, Vector3.zero);
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.False(gate.gateLeft.activeSelf || gate.gateRight.activeSelf);
	}

	/// <summary>
	/// Rows map a checkpoint to the number of opened doors, which must be the first ones in the
	/// order door1 to door7, then the forcefield. For example, checkpoint 6 opens door1 to door3
	/// and checkpoint 7 opens all eight.
	/// </summary>
	[Theory]
	[InlineData(4, 0)] [InlineData(5, 1)] [InlineData(6, 3)] [InlineData(7, 8)]
	public void J26_DoorsOpenedByCheckpoint (int checkpoint, int open)
	{
		StartGame.Checkpoint = checkpoint;
		GameObject[] doors = Enumerable.Range(1, 8).Select(i => At("Door" + i, Vector3.zero)).ToArray();
		Level.Make<ResetDoors>("ResetDoors", Vector3.zero, r =>
		{
			r.door1 = doors[0]; r.door2 = doors[1]; r.door3 = doors[2]; r.door4 = doors[3];
			r.door5 = doors[4]; r.door6 = doors[5]; r.door7 = doors[6]; r.forcefield = doors[7];
		});
		Host.Step();
		Assert.Equal(open, doors.Count(d => !d.activeSelf));
		Assert.True(doors.Take(open).All(d => !d.activeSelf));
	}

	[Theory]
	[InlineData(13, true)]
	[InlineData(14, false)]
	public void J26_LastGateStartsOpenFromCheckpoint14 (int checkpoint, bool shut)
	{
		// The last gate starts open only from checkpoint 14. At 13 both halves stay active.
		StartGame.Checkpoint = checkpoint;
		OpenLastGateCH5 gate = Level.Make<OpenLastGateCH5>("Gate", Vector3.zero, g =>
		{
			g.gateLeft = At("GateLeft", Vector3.zero);
			g.gateRight = At("GateRight", Vector3.zero);
		});
		Host.Step();
		Assert.Equal(shut, gate.gateLeft.activeSelf);
		Assert.Equal(shut, gate.gateRight.activeSelf);
	}

	[Fact]
	public void J27_ChapterEndLoadsNextChapterAfter3s ()
	{
		GameObject player = Spawn(4);
		UISprite sprite = Level.Make<LoadingScreen>("LoadingScreen", Vector3.zero, l => l.gameObject.AddComponent<UISprite>()).GetComponent<UISprite>();
		Level.Trigger<LoadNext_Ch4>("End", new Vector3(0, 0, 10), 2);
		// Entering the chapter-4 end sets black ambient light, one screen shake and layer 0 on the
		// player.
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Assert.Equal(1, player.GetComponent<vp_SimpleHUD>().shakeCount);
		Assert.Equal(0, player.layer);
		// The loading sprite is still not enabled at 2.9 s. By 3.1 s level 5 is loaded and
		// cameFromMirror is set, which J17_ResumesSaveUnlessFromMirror shows blocks resuming a
		// save.
		Host.Run(2.9f);
		Assert.False(sprite.enabled);
		Host.Run(0.2f);
		Assert.Equal(5, Application.loadedLevel);
		Assert.True(ScryingWeapon.cameFromMirror);
	}
}
