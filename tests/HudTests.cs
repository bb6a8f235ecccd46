/*
 * Drives the HUD scripts through simulated key presses and timed runs of the host loop, then
 * checks panels, labels, crosshairs and the static counters those scripts share. The indicator
 * manager is reached through the object named Start. The player and its event handler come from
 * WeaponTests, so WeaponTests.Scry or WeaponTests.Player must have built them first. Timed checks
 * bracket each threshold with one run just short of it and one just past it.
 */
using UnityEngine;
using Xunit;

public class HudTests : Scene
{
	static HUDIndicatorManager Hud () { return GameObject.Find("Start").GetComponent<HUDIndicatorManager>(); }

	/// <summary>
	/// Press and release each get their own Step, so the scripts see the key held for one frame
	/// before it is let go.
	/// </summary>
	static void Tap (KeyCode key)
	{
		Host.Press(key);
		Host.Step();
		Host.Release(key);
		Host.Step();
	}

	[Fact]
	public void J36_HintAtStartJournalOnJHelpOnHEscapeClosesHelp ()
	{
		WeaponTests.Scry();
		GameObject player = WeaponTests.player;
		vp_FPPlayerEventHandler ev = WeaponTests.ev;
		// The startup hint is the message the player holds right after Scry.
		Assert.Equal("Press 'H' to access the Help section", Message(player));
		HUDIndicatorManager hud = Hud();
		// The journal's entry fields are filled from its children Entry1 to Entry5. Only entry 1
		// is switched on through the static flag, so the next tap must show it and leave Entry2
		// hidden.
		hud.showJEntry1 = Level.Child(hud.journal, "Entry1");
		hud.showJEntry2 = Level.Child(hud.journal, "Entry2");
		hud.showJEntry3 = Level.Child(hud.journal, "Entry3");
		hud.showJEntry4 = Level.Child(hud.journal, "Entry4");
		hud.showJEntry5 = Level.Child(hud.journal, "Entry5");
		HUDIndicatorManager.showEntry1 = 1;
		// Opening the journal puts the weapon away (ID 0) and disables vp_FPInput. The second tap
		// brings back weapon 7 and input.
		Tap(KeyCode.J);
		Assert.True(hud.journal.activeSelf && hud.showJEntry1.activeSelf);
		Assert.False(hud.showJEntry2.activeSelf);
		Assert.Equal(0, ev.CurrentWeaponID.Get());
		Assert.False(player.GetComponent<vp_FPInput>().enabled);
		Tap(KeyCode.J);
		Assert.False(hud.journal.activeSelf);
		Assert.Equal(7, ev.CurrentWeaponID.Get());
		Assert.True(player.GetComponent<vp_FPInput>().enabled);
		// Help follows the same rule for the weapon ID: 0 while open and 7 after it closes.
		Tap(KeyCode.H);
		Assert.True(hud.help.activeSelf);
		Assert.Equal(0, ev.CurrentWeaponID.Get());
		Tap(KeyCode.H);
		Assert.False(hud.help.activeSelf);
		Assert.Equal(7, ev.CurrentWeaponID.Get());
		Tap(KeyCode.H);
		Tap(KeyCode.J); // the journal closes help and gives back its weapon
		Tap(KeyCode.J);
		Assert.Equal(7, ev.CurrentWeaponID.Get());
		ev.AddItem.Try(new object[] { "2Revolver", 1 });
		WeaponTests.Weapon(2); // a later journal gives back the weapon in hand
		Tap(KeyCode.J);
		Tap(KeyCode.J);
		Assert.Equal(2, ev.CurrentWeaponID.Get());
		Tap(KeyCode.H);
		// Escape closes help and also clears the static helpIsOn flag on ScryingWeapon.
		Tap(KeyCode.Escape);
		Assert.False(hud.help.activeSelf);
		Assert.False(ScryingWeapon.helpIsOn);
	}

	/// <summary>
	/// Each row gives the tag, the layer, whether the grab pointer replaces the crosshair, and the
	/// expected canDrop and spawnTheEnemies flags. For example, Untagged on layer 18 gets the hand,
	/// and Untagged on layer 0 keeps the crosshair yet still sets canDrop. Only Kaboom sets
	/// spawnTheEnemies.
	/// </summary>
	[Theory]
	[InlineData("Door", 0, true, false, false)]
	[InlineData("Triggerer", 0, true, true, false)]
	[InlineData("Untagged", 18, true, true, false)]
	[InlineData("ElevatorControl", 0, true, false, false)]
	[InlineData("Kaboom", 0, true, true, true)]
	[InlineData("Untagged", 0, false, true, false)]
	public void J39_GrabHandOverInteractiveThings (string tag, int layer, bool hand, bool canDrop, bool spawn)
	{
		WeaponTests.Player();
		OpenIndicator indicator = WeaponTests.player.AddComponent<OpenIndicator>();
		indicator.CameraMain = Camera.main;
		// The two textures are separate objects, and Assert.Same below compares references, so the
		// check tells which one was chosen.
		indicator.m_ImageGrabPointer = new Texture2D(32, 32);
		indicator.m_ImageCrosshair = new Texture2D(8, 8);
		GameObject thing = new GameObject("Thing");
		thing.tag = tag;
		thing.layer = layer;
		thing.AddComponent<BoxCollider>();
		thing.transform.position = new Vector3(0, 0.8f, 2);
		// One Step lets OpenIndicator look at the thing and push its choice into the Crosshair
		// event.
		Host.Step();
		Assert.Same(hand ? indicator.m_ImageGrabPointer : indicator.m_ImageCrosshair, WeaponTests.ev.Crosshair.Get());
		Assert.Equal(canDrop, OpenIndicator.canDrop);
		Assert.Equal(spawn, OpenIndicator.spawnTheEnemies);
	}

	[Fact]
	public void J40_InteractShowsGrabCrosshairUnlessATrapIsOut ()
	{
		WeaponTests.Player();
		vp_FPPlayerEventHandler ev = WeaponTests.ev;
		ChangeCrosshair lever = Level.Make<ChangeCrosshair>("Lever", Vector3.zero, c => c.GrabStateCrosshair = new Texture2D(32, 32));
		Assert.True(lever.TryInteract(ev));
		Assert.Same(lever.GrabStateCrosshair, ev.Crosshair.Get());
		// Once the static trap flag is 1, interacting still succeeds, but the crosshair becomes a
		// zero-width texture instead of GrabStateCrosshair.
		ConstructTrap.itsaTrap = 1;
		Assert.True(lever.TryInteract(ev));
		Assert.Equal(0, ev.Crosshair.Get().width);
	}

	[Fact]
	public void J41_HideShowWeaponAndStopMoving ()
	{
		WeaponTests.Player("2Revolver");
		GameObject player = WeaponTests.player;
		vp_FPPlayerEventHandler ev = WeaponTests.ev;
		WeaponTests.Weapon(2);
		// A nonzero move vector is set first so the StopMoving check proves it was zeroed.
		ev.InputMoveVector.Set(new Vector2(1, 1));
		player.SendMessage("HideWeapon");
		Assert.Equal(0, ev.CurrentWeaponID.Get());
		player.SendMessage("StopMoving");
		Assert.Equal(new Vector2(0, 0), ev.InputMoveVector.Get());
		// ShowWeapon brings back the revolver's ID 2 that HideWeapon cleared.
		player.SendMessage("ShowWeapon");
		Assert.Equal(2, ev.CurrentWeaponID.Get());
	}

	[Fact]
	public void J43_StartStateManaNoticeFor3sAndWFadesTheCounters ()
	{
		Spawn();
		HUDIndicatorManager hud = Hud();
		Assert.True(hud.theGUI.activeSelf);
		// At spawn only the GUI root is visible. The revolver name, journal, help and mana notice
		// all start hidden.
		Assert.False(hud.revolverName.activeSelf || hud.journal.activeSelf || hud.help.activeSelf || hud.manaUpgrade.activeSelf);
		hud.ExtraMana();
		// The mana notice lasts about 3 s: it is still on at 2.9 s and gone by 3.1 s.
		Host.Run(2.9f);
		Assert.True(hud.manaUpgrade.activeSelf);
		Host.Run(0.2f);
		Assert.False(hud.manaUpgrade.activeSelf);
		UIWidget mana = hud.manaCounter.GetComponent<UIWidget>();
		// Holding W for 2.1 s fades the mana counter to alpha 0, and 2.1 s after release it is
		// back at 1.
		Host.Press(KeyCode.W);
		Host.Run(2.1f);
		Assert.Equal(0, mana.alpha);
		Host.Release(KeyCode.W);
		Host.Run(2.1f);
		Assert.Equal(1, mana.alpha);
	}

	/// <summary>
	/// The saved maximum of 150 applies at checkpoint 3. At checkpoint 0 the maximum is 100 despite
	/// the same pref.
	/// </summary>
	[Theory]
	[InlineData(0, 100)]
	[InlineData(3, 150)]
	public void J44_ManaMaximumByCheckpointRefillsOneASecondNeverPastIt (int checkpoint, int max)
	{
		StartGame.Checkpoint = checkpoint;
		PlayerPrefs.SetInt("HUDManaManager_maximumMana", 150);
		UILabel label = null;
		Level.Make<HUDManaManager>("Start", Vector3.zero, m => m.manaIndicator = label = m.gameObject.AddComponent<UILabel>());
		Host.Step();
		Assert.Equal(max, HUDManaManager.maximumMana);
		Assert.Equal("[10A5BA]" + max, label.text);
		HUDManaManager.currentMana = max - 10;
		// From max − 10, 2.5 s of refill adds 2, one for each whole second. For example, 90
		// becomes 92 at checkpoint 0, and the label follows with the same prefix.
		Host.Run(2.5f);
		Assert.Equal(max - 8, HUDManaManager.currentMana);
		Assert.Equal("[10A5BA]" + (max - 8), label.text);
		// Mana set above the maximum is pulled back down to it within a second.
		HUDManaManager.currentMana = max + 5;
		Host.Run(1);
		Assert.Equal(max, HUDManaManager.currentMana);
	}

	[Fact]
	public void J45_ClipAndBulletLabelsFollowTheirSwitches ()
	{
		HUDRevolverClips hud = Level.Make<HUDRevolverClips>("RevolverHUD", Vector3.zero, h =>
		{
			h.revolverClips = Level.Child(h.gameObject, "Clips").AddComponent<UILabel>();
			h.revolverBullets = Level.Child(h.gameObject, "Bullets").AddComponent<UILabel>();
		});
		HUDRevolverClips.numberClips = 3;
		HUDRevolverClips.numberBullets = 5;
		// Only the clips switch is set, so the bullets label stays empty until its own switch is
		// set.
		HUDRevolverClips.show_updateClips = 1;
		Host.Step();
		Assert.Equal("[FF0000]3", hud.revolverClips.text);
		Assert.Equal("", hud.revolverBullets.text);
		HUDRevolverClips.show_updateBullets = 1;
		Host.Step();
		Assert.Equal("[FF0000]5", hud.revolverBullets.text);
	}

	[Fact]
	public void J46_StaminaRefillsClampsAndPulseStopsFrom60 ()
	{
		PP_Pulse pulse = new GameObject("FPSCamera").AddComponent<PP_Pulse>();
		UILabel label = null;
		Level.Make<HUDStaminaManager>("Stamina", Vector3.zero, h => h.staminaIndicator = label = h.gameObject.AddComponent<UILabel>());
		// The first 1.1 s lets the manager start before stamina is set to 30.
		Host.Run(1.1f);
		HUDStaminaManager.currentStamina = 30;
		Host.Run(1);
		// At rest stamina refills 24 per second: 30 becomes 54 after 1 s and 66 after 0.5 s more.
		// The pulse is on at 54 and off at 66, past 60.
		Assert.Equal(54, HUDStaminaManager.currentStamina);
		Assert.True(pulse.enabled);
		Host.Run(0.5f);
		Assert.Equal(66, HUDStaminaManager.currentStamina);
		Assert.False(pulse.enabled);
		// Holding W slows the gain to 2 per second, so 66 becomes 68.
		Host.Press(KeyCode.W);
		Host.Run(1);
		Assert.Equal(68, HUDStaminaManager.currentStamina);
		Host.Release(KeyCode.W);
		// From 95, 0.6 s at the resting rate would pass 100, so the value and the label stop at
		// 100.
		HUDStaminaManager.currentStamina = 95;
		Host.Run(0.6f);
		Assert.Equal(100, HUDStaminaManager.currentStamina);
		Assert.Equal("[39BD18]100", label.text);
	}
}
