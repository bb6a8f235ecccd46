/*
 * Tests for weapons and spells that spawn a player, select weapons, drive mouse and keyboard input
 * through Host, and check positions, mana, static flags and counts of spawned objects. Player
 * fills the static player and ev fields, and Weapon and the tests read them, so Player must run
 * first. Spells and Scry add components to the player, give them prefabs and clips, and fix mana
 * with Mana so only spending changes it. Many checks read static fields of game classes such as
 * HUDManaManager.currentMana, and those values carry over from one test to the next unless a
 * helper resets them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WeaponTests : Scene
{
	/// <summary>
	/// Static and set only by Player, so until Player runs again they still hold the previous
	/// test's player and handler.
	/// </summary>
	internal static GameObject player;
	internal static vp_FPPlayerEventHandler ev;
	/// <summary>
	/// Two units ahead at height 0.8, which is inside the scrying distance of 5 that Scry sets.
	/// Mirrors and altars are placed here.
	/// </summary>
	static readonly Vector3 Ahead = new Vector3(0, 0.8f, 2);

	/// <summary>The spawned player holding the items, the mouse at the screen's centre.</summary>
	internal static void Player (params string[] items)
	{
		player = Spawn();
		ev = player.GetComponent<vp_FPPlayerEventHandler>();
		foreach (string item in items)
			ev.AddItem.Try(new object[] { item, 1 });
		Host.MoveMouse(new Vector3(Screen.width / 2, Screen.height / 2, 0));
	}

	/// <summary>
	/// Only checks that the switch starts. Tests that check visuals afterwards step the host
	/// themselves.
	/// </summary>
	internal static void Weapon (int n) { Assert.True(ev.SetWeapon.TryStart(n)); }

	/// <summary>
	/// Takes two frames: the button is down for one frame, and the release frame also runs before
	/// returning. Button 1 gives KeyCode.Mouse1, the right mouse button.
	/// </summary>
	static void Click (int button = 0)
	{
		Host.Press(KeyCode.Mouse0 + button);
		Host.Step();
		Host.Release(KeyCode.Mouse0 + button);
		Host.Step();
	}

	/// <summary>
	/// Matches names exactly, so spawned copies must be counted by their "(Clone)" names.
	/// </summary>
	static int Count (string name) { return Runtime.objects.FindAll(g => g.name == name).Count; }

	/// <summary>
	/// Objects with no audio source are skipped, so this counts only the sources that hold this
	/// exact clip.
	/// </summary>
	static int Played (AudioClip clip) { return Runtime.objects.FindAll(g => g.audio != null && g.audio.clip == clip).Count; }

	/// <summary>
	/// No Rigidbody is added; callers add one when the object must move or set off triggers.
	/// </summary>
	static GameObject Thing (string name, string tag, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		go.transform.position = position;
		return go;
	}

	/// <summary>Mana set, its refill stopped, so spending shows exactly.</summary>
	static void Mana (int mana)
	{
		// CancelInvoke stops the manager's invoked calls on "Start", so after this mana changes
		// only when a spell spends it.
		GameObject.Find("Start").GetComponent<HUDManaManager>().CancelInvoke();
		HUDManaManager.currentMana = mana;
	}

	/// <summary>The player with the shield, trap and light spells, as on the player prefab; 100 mana.</summary>
	static void Spells (params string[] items)
	{
		Player(items);
		Camera cam = Camera.main;
		// One burst prefab is shared as the particle for both the shield and the trap.
		GameObject fx = Host.Prefab("Burst"), trap = Host.Prefab("TrapBlueprint");
		trap.AddComponent<BoxCollider>();
		ConstructSvalinn s = player.AddComponent<ConstructSvalinn>();
		s.prefabToInstantiate = Host.Prefab("Svalinn");
		s.particle = fx;
		s.CharacterMain = player;
		s.svalinnLocation = Level.Child(player, "SvalinnLocation");
		// J30 finds this camera child by name and checks whether its renderer is enabled.
		Level.Child(cam.gameObject, "SvalinnShield").AddComponent<Renderer>().gameObject.AddComponent<ChangeSvalinn>();
		ConstructTrap t = player.AddComponent<ConstructTrap>();
		t.prefabToInstantiate = trap;
		t.particle = fx;
		t.CameraMain = cam;
		t.paintDecal = Host.Prefab("PaintDecal");
		// Each call to Clip gives a separate clip, so Played can count the start and beam sounds
		// apart in J32.
		t.startLaser = Clip();
		t.beamLaser = Clip();
		CreateLightSkull l = player.AddComponent<CreateLightSkull>();
		l.CameraMain = cam;
		l.lightSource = Host.Prefab("LightSkull");
		Mana(100);
		Host.Step();
	}

	/// <summary>The player with the scrying weapon selected, after its help hint; 100 mana.</summary>
	internal static void Scry ()
	{
		Player("7Scrying");
		ScryingWeapon w = player.AddComponent<ScryingWeapon>();
		w.CameraMain = Camera.main;
		w.distance = 5;
		w.particle = Host.Prefab("HealFX");
		w.tunnelEffect = Host.Prefab("Tunnel");
		w.scryIn = w.scryHealing = Clip();
		w.healSounds = new List<AudioClip> { Clip() };
		Mana(100);
		// This runs before Weapon(7), so the hint is over before the weapon is selected.
		Host.Run(0.6f);
		Weapon(7);
	}

	[Fact]
	public void J28_RevolverShowsHudAxeRemovesHintAndWeaponsAreMarked ()
	{
		Player("2Revolver", "1Axe");
		HUDIndicatorManager hud = GameObject.Find("Start").GetComponent<HUDIndicatorManager>();
		// Created before the axe is selected, because selecting the axe is expected to destroy it.
		new GameObject("PickupAxeLoot");
		Weapon(2);
		Assert.True(hud.revolverName.activeSelf && hud.bulletIcon.activeSelf);
		Weapon(1);
		Host.Step();
		Assert.False(hud.revolverName.activeSelf);
		Assert.Null(GameObject.Find("PickupAxeLoot"));
		Assert.True(CheckForAGun.axeIsActive);
		// After the revolver and then the axe are selected, weapon0 stays 0 and the other two
		// flags are 1.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { CheckForAGun.weapon0, CheckForAGun.weapon1, CheckForAGun.weapon2 });
	}

	static bool[] SpellFlags ()
	{
		// The indexes are trap (weapon 3), shield (4), plasma (5, which needs both canShoot
		// flags), light (6) and scry (7).
		return new[] { ConstructTrap.trapLayer, ConstructSvalinn.svalinnLayer, PlasmaEffects.canShoot && CheckForAGun.canShoot == 1,
			CreateLightSkull.lightSkull, ScryingWeapon.canScry == 1 };
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	public void J28_EachSpellWeaponRaisesOnlyItsFlag (int n)
	{
		Player(n + "Spell");
		Weapon(n);
		Assert.Equal(new[] { n == 3, n == 4, n == 5, n == 6, n == 7 }, SpellFlags());
		Weapon(0);
		// new bool[5] is all false, so weapon 0 must clear every spell flag.
		Assert.Equal(new bool[5], SpellFlags());
	}

	[Fact]
	public void J29_AnimatorFollowsInputAndHandShowsOnlyBareHanded ()
	{
		Player("2Revolver");
		AvatarAnimator a = Level.Make<AvatarAnimator>("Avatar", Vector3.zero, x =>
		{
			x._anim = x.gameObject.AddComponent<Animator>();
			x.rightHand = Level.Child(x.gameObject, "RightHand");
		});
		// Hidden first, so the test can see Weapon(0) turn it on.
		a.rightHand.SetActive(false);
		Weapon(0);
		Host.SetAxis("Vertical", 1);
		Host.Press("Crouch");
		Host.Step();
		Host.Step();
		Assert.Equal(1, a._anim.GetFloat("Forward"));
		Assert.True(a._anim.GetBool("Crouching"));
		Assert.True(a.rightHand.activeSelf);
		Weapon(2);
		Host.Step();
		Assert.False(a.rightHand.activeSelf);
	}

	[Fact]
	public void J30_ShieldPlacedFor20RemovedFor15AndOnWeaponSwitch ()
	{
		Spells("4Svalinn");
		Weapon(4);
		Renderer model = GameObject.Find("SvalinnShield").renderer;
		Click();
		Host.Run(1);
		Assert.Equal("SvalinnLocation", GameObject.Find("Svalinn(Clone)").transform.parent.name);
		// Placing costs 20 of the 100 mana.
		Assert.Equal(80, HUDManaManager.currentMana);
		Assert.False(model.enabled);
		Click();
		Host.Run(1);
		Assert.Equal(0, Count("Svalinn(Clone)"));
		// Removing costs 15: 80 - 15 = 65.
		Assert.Equal(65, HUDManaManager.currentMana);
		Assert.True(model.enabled);
		Click();
		Host.Run(1);
		HUDManaManager.currentMana = 10;
		Weapon(0);
		Host.Run(1);
		Assert.Equal(0, Count("Svalinn(Clone)"));
		// The third click placed the shield again. After mana is forced to 10, the switch to
		// weapon 0 removes the shield and mana is expected to end at 0.
		Assert.Equal(0, HUDManaManager.currentMana);
	}

	[Fact]
	public void J31_ShieldSoundsOnceAtAContact ()
	{
		AudioClip clip = Clip();
		Level.Make<SvalinnHit>("Svalinn", new Vector3(0, 0, 5), s =>
		{
			s.impactSfx = clip;
			s.gameObject.AddComponent<BoxCollider>();
		});
		// Starts 2 units in front of the shield and moves at 10 per second, so it reaches the
		// shield within the 0.5 s run.
		Thing("Fireball", "Untagged", new Vector3(0, 0, 3)).AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		Host.Run(0.5f);
		Assert.Equal(1, Played(clip));
	}

	[Fact]
	public void J32_TrapPlacedAheadRemovedWhenLookedAtAndBeamPaintsObstacles ()
	{
		Spells("3EgyptianTrap");
		Weapon(3);
		Click();
		Host.Run(1);
		// Placing costs 30 (100 to 70), and removing costs 15 (70 to 55).
		Assert.Equal(new Vector3(0, 0.8f, 1), GameObject.Find("TrapBlueprint(Clone)").transform.position);
		Assert.Equal(70, HUDManaManager.currentMana);
		Assert.Equal(1, ConstructTrap.itsaTrap);
		Click();
		Host.Run(1);
		Assert.Equal(0, Count("TrapBlueprint(Clone)"));
		Assert.Equal(55, HUDManaManager.currentMana);
		GameObject wall = Thing("Wall", "Untagged", new Vector3(0, 0.8f, 3));
		LaserBeam beam = Level.Make<LaserBeam>("Beam", Vector3.zero, b =>
		{
			b.laserBeam = new GameObject("Ray");
			b.laserSight = new GameObject("Sight");
		});
		Host.Press(KeyCode.Mouse1);
		Host.Run(0.1f);
		Assert.Equal(0, Count("PaintDecal(Clone)"));
		// Decals appear only after the wall moves to layer 9. With no decals on the default layer,
		// painting must depend on the layer.
		wall.layer = 9;
		Host.Run(0.2f);
		Assert.True(Count("PaintDecal(Clone)") >= 3);
		// The box is 1 unit deep and centred at z 3, so its near face is at 3 - 0.5 = 2.5.
		Assert.Equal(2.5f, GameObject.Find("PaintDecal(Clone)").transform.position.z);
		ConstructTrap trap = player.GetComponent<ConstructTrap>();
		Assert.Equal(new[] { 1, 1 }, new[] { Played(trap.startLaser), Played(trap.beamLaser) });
		Assert.True(beam.laserBeam.activeSelf && beam.laserSight.activeSelf);
		Host.Release(KeyCode.Mouse1);
		Host.Run(0.1f);
		Assert.False(beam.laserBeam.activeSelf);
	}

	[Fact]
	public void J33_TrapSpawnsOneDetectorThatHitsASpiritFourTimes ()
	{
		GameObject detector = Host.Prefab("TrapDetector");
		BoxCollider box = detector.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// Half-extent 2, so the spirit placed 1.5 units away is inside the trigger.
		box.size = new Vector3(4, 4, 4);
		detector.AddComponent<TrapDetector>().prefabToInstantiate = Host.Prefab("HitSound");
		GameObject trap = Level.Make<TrapTriggerInstantiate>("Trap", new Vector3(0, 1, 0), t =>
		{
			t.prefabToInstantiate = detector;
			t.gameObject.AddComponent<BoxCollider>();
			t.gameObject.AddComponent<Rigidbody>();
		}).gameObject;
		Thing("Ground", "Untagged", Vector3.zero);
		Host.Step();
		MoveTo(trap, new Vector3(0, 5, 0));
		MoveTo(trap, new Vector3(0, 1, 0));
		Assert.Equal(1, Count("TrapDetector(Clone)"));
		GameObject spirit = Thing("Spirit", "SpiritForm", new Vector3(0, 1, 1.5f));
		spirit.AddComponent<Rigidbody>();
		AdvancedAiEnemy enemy = spirit.AddComponent<AdvancedAiEnemy>();
		enemy.health = 1000;
		Host.Run(3);
		// Each hit takes 100 health. After 3 s health is 900, after 15 s it is 600: four hits,
		// each with one hit sound.
		Assert.Equal(900, enemy.health);
		Host.Run(12);
		Assert.Equal(600, enemy.health);
		Assert.Equal(4, Count("HitSound(Clone)"));
	}

	[Fact]
	public void J34_LightThreeUnitsAheadFor30Then15sCooldown ()
	{
		Spells("6TorchCarrier");
		Weapon(6);
		Click(1);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(0, 0.8f, 3), GameObject.Find("LightSkull(Clone)").transform.position);
		Assert.Equal(70, HUDManaManager.currentMana);
		// The second cast comes about 14.2 s after the first and is refused. The third, about 15.4
		// s after, succeeds. Both lights are still there, so the first light outlasts 15 s.
		Host.Run(14);
		Click(1);
		Host.Run(0.2f);
		Assert.Equal(1, Count("LightSkull(Clone)"));
		Host.Run(1);
		Click(1);
		Host.Run(0.2f);
		Assert.Equal(2, Count("LightSkull(Clone)"));
		// Two casts at 30 each: 100 - 60 = 40.
		Assert.Equal(40, HUDManaManager.currentMana);
	}

	[Theory]
	[InlineData("Mirror", 100, 50, true)]
	[InlineData("Mirror", 49, 49, false)]
	[InlineData("LastMirror", 0, 0, true)]
	public void J35_ScryingAMirrorTeleportsAfter7s (string tag, int mana, int manaAfter, bool moved)
	{
		Scry();
		Level.Make<MirrorTeleport>("Mirror1", Ahead, m =>
		{
			m.tag = tag;
			m.gameObject.AddComponent<BoxCollider>();
			m.target = new GameObject("Target");
			m.target.transform.position = new Vector3(10, 0, 10);
		});
		HUDManaManager.currentMana = mana;
		Click();
		// When the teleport succeeds, the weapon drops to 0 and input is disabled until it
		// finishes. Both are back after 7.1 s.
		Assert.Equal(moved ? 0 : 7, ev.CurrentWeaponID.Get());
		Assert.Equal(!moved, player.GetComponent<vp_FPInput>().enabled);
		Host.Run(7.1f);
		Assert.Equal(moved ? 10 : 0, player.transform.position.x);
		Assert.Equal(7, ev.CurrentWeaponID.Get());
		Assert.True(player.GetComponent<vp_FPInput>().enabled);
		Assert.Equal(manaAfter, HUDManaManager.currentMana);
		if (!moved)
			Assert.Equal("Not enough mana!", Message(player));
	}

	[Fact]
	public void J35_NextLevelMirrorSavesAndLoadsTheNextChapter ()
	{
		Scry();
		Thing("NextLevel", "Mirror", Ahead);
		Level.Make<LoadingScreen>("LoadingScreen", Vector3.zero, l => l.gameObject.AddComponent<UISprite>());
		Click();
		Host.Run(7.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("weapon7"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(ScryingWeapon.cameFromMirror);
	}

	[Theory]
	[InlineData(0.95f, 100, 1f, 90, null)]
	[InlineData(1f, 100, 1f, 100, "Health is full!")]
	[InlineData(0.5f, 5, 0.5f, 5, "Not enough mana!")]
	public void J35_AltarHealsForManaAndStopsAtFullHealth (float health, int mana, float healthAfter, int manaAfter, string message)
	{
		Scry();
		Thing("Altar", "HealthAltar", Ahead);
		ev.Health.Set(health);
		HUDManaManager.currentMana = mana;
		Host.Press(KeyCode.Mouse0);
		Host.Run(1.1f);
		Host.Release(KeyCode.Mouse0);
		Host.Step();
		Assert.Equal(healthAfter, ev.Health.Get());
		Assert.Equal(manaAfter, HUDManaManager.currentMana);
		if (message != null)
			Assert.Equal(message, Message(player));
	}

	[Fact]
	public void J37_ScryEnergyEvery8sOnlyWhileScryingIsHeldAndIdle ()
	{
		Scry();
		ScryParticle p = Level.Make<ScryParticle>("ScryBall", Vector3.zero, s =>
		{
			s.prefab = s.gameObject.AddComponent<ParticleSystem>();
			s.scryEnergy = Clip();
		});
		Host.Run(0.2f);
		Assert.True(p.prefab.isPlaying);
		Assert.Equal(1, Played(p.scryEnergy));
		// A fresh particle system is swapped in, so the later checks see only new plays, not the
		// first one.
		p.prefab = p.gameObject.AddComponent<ParticleSystem>();
		Host.Press(KeyCode.Mouse0);
		Host.Run(8);
		Assert.False(p.prefab.isPlaying);
		Host.Release(KeyCode.Mouse0);
		Host.Run(8);
		Assert.True(p.prefab.isPlaying);
	}

	[Fact]
	public void J38_OneBoltFromTheGunAlongTheCameraWhenCanFire ()
	{
		Player();
		// The bolt's x of 0.3 matches this gun offset.
		Level.Child(player, "Gun").transform.localPosition = new Vector3(0.3f, 0.6f, 0.5f);
		GameObject bolt = Host.Prefab("PlasmaBolt");
		bolt.AddComponent<Rigidbody>();
		PlasmaEffects p = player.AddComponent<PlasmaEffects>();
		p.plasmaBolt = bolt;
		p.plasmaShotPower = 20;
		Host.Step();
		PlasmaEffects.canFire = true;
		Host.Step();
		Host.Step();
		GameObject shot = GameObject.Find("PlasmaBolt(Clone)");
		Assert.Equal(1, Count("PlasmaBolt(Clone)"));
		Assert.Equal(0.3f, shot.transform.position.x);
		// The velocity is plasmaShotPower (20) along z, the camera's forward axis. canFire is
		// reset, so only one bolt is fired.
		Assert.Equal(new Vector3(0, 0, 20), shot.rigidbody.velocity);
		Assert.False(PlasmaEffects.canFire);
	}

	[Fact]
	public void J42_ImpactOnceOutsideLayer30AndShatterRemovesIt ()
	{
		GameObject fx = Host.Prefab("ImpactFX");
		fx.AddComponent<ShatterSpell>().timer = 1;
		Level.Make<ProjectileImpact>("Bolt", Vector3.zero, b =>
		{
			b.projectileFX = fx;
			b.gameObject.AddComponent<SphereCollider>().isTrigger = true;
			b.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		});
		// At 10 per second the bolt passes the layer-30 ward by 0.3 s without an effect, then
		// crosses both walls by 0.8 s. Only one effect is expected, and after the ShatterSpell
		// timer of 1 s it is gone.
		Thing("Ward", "Untagged", new Vector3(0, 0, 2)).layer = 30;
		Thing("Wall", "Untagged", new Vector3(0, 0, 5));
		Thing("Wall2", "Untagged", new Vector3(0, 0, 7));
		Host.Run(0.3f);
		Assert.Equal(0, Count("ImpactFX(Clone)"));
		Host.Run(0.5f);
		Assert.Equal(1, Count("ImpactFX(Clone)"));
		Host.Run(1);
		Assert.Equal(0, Count("ImpactFX(Clone)"));
	}

	[Theory]
	[InlineData(4, 0, false, 19)]
	[InlineData(4, 0, true, 14)]
	[InlineData(3, 0, false, 29)]
	[InlineData(3, 0, true, 14)]
	[InlineData(6, 1, false, 29)]
	public void J30_J32_J34_TooLittleManaSaysNotEnoughAndTakesNothing (int weapon, int button, bool placed, int mana)
	{
		Spells(weapon + "Spell");
		Weapon(weapon);
		if (placed)
		{
			Click();
			Host.Run(1);
		}
		// Adds up all three kinds of placed object, so a refused cast must spawn and remove
		// nothing.
		int before = Count("Svalinn(Clone)") + Count("TrapBlueprint(Clone)") + Count("LightSkull(Clone)");
		HUDManaManager.currentMana = mana;
		Click(button);
		Host.Run(1);
		Assert.Equal("Not enough mana!", Message(player));
		Assert.Equal(mana, HUDManaManager.currentMana);
		Assert.Equal(before, Count("Svalinn(Clone)") + Count("TrapBlueprint(Clone)") + Count("LightSkull(Clone)"));
	}

	[Theory]
	[InlineData(3, "TrapBlueprint(Clone)", 30)]
	[InlineData(4, "Svalinn(Clone)", 20)]
	public void J30_J32_SecondClickWhilePlacingOrRemovingActsOnce (int weapon, string clone, int cost)
	{
		Spells(weapon + "Spell");
		Weapon(weapon);
		Click();
		Click();
		Host.Run(1);
		Assert.Equal(1, Count(clone));
		Assert.Equal(100 - cost, HUDManaManager.currentMana);
		Click();
		Click();
		Host.Run(1);
		Assert.Equal(0, Count(clone));
		// Both double clicks act only once: placing costs the spell's cost, removing costs 15, so
		// 100 - cost - 15 = 85 - cost.
		Assert.Equal(85 - cost, HUDManaManager.currentMana);
		Click();
		Host.Run(1);
		Assert.Equal(1, Count(clone));
	}
}
