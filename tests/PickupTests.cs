/*
 * Checks pickups and chapter-progress scripts by spawning the player in level 2 with a chosen
 * body-part count and placing triggers along the z axis. The player then moves into them one frame
 * at a time. Assertions read the statics the scripts change, the HUD message, and whether an audio
 * object with a given clip and volume exists. Helpers build the fireball, scary-door and object
 * fixtures with their fields filled in before the scripts wake.
 */
using System.Linq;
using ParticlePlayground;
using UnityEngine;
using Xunit;

public class PickupTests : Scene
{
	/// <summary>
	/// Trigger points 10 units apart along z, wider than the trigger size of 2, so the player
	/// touches one at a time.
	/// </summary>
	static readonly Vector3 A = new Vector3(0, 0, 10), B = new Vector3(0, 0, 20), C = new Vector3(0, 0, 30);

	static GameObject Player (int bodyParts = 0)
	{
		// BodyNumber is written before Spawn, so the player starts with that count. In J50,
		// Player(1) plus one pickup gives 2.
		PlayerPrefs.SetInt("BodyNumber", bodyParts);
		GameObject player = Spawn(2);
		PlaySounds sounds = player.GetComponent<PlaySounds>();
		// Sharing one clip lets Played find any of the four pickup sounds through the PlaySounds
		// fields.
		sounds.mana_pickup = sounds.key_pickup = sounds.souls_pickup = sounds.bodypart_pickup = Clip();
		return player;
	}

	/// <summary>
	/// Calls with a name alone bind here, not to Scene's Obj(string, float), because C# prefers an
	/// applicable method from the derived class. These objects therefore sit at the origin, not at
	/// z 100.
	/// </summary>
	static GameObject Obj (string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Counts any live object whose source has the clip and a volume within 1e-4. Unlike
	/// TriggerTests' Played, it does not require the sound to be playing.
	/// </summary>
	static bool Played (AudioClip clip, float volume)
	{
		return Runtime.objects.Any(g => g.audio != null && g.audio.clip == clip && Mathf.Abs(g.audio.volume - volume) < 1e-4f);
	}

	/// <summary>
	/// A plain mana pickup sets the maximum to 101 and the shard to 121, a further 20. Each
	/// pickup's HUD notice is gone within 3 seconds.
	/// </summary>
	[Fact]
	public void J47_ManaPickupsRaiseMaximumAndShowNotice ()
	{
		GameObject player = Player();
		HUDIndicatorManager hud = GameObject.Find("Start").GetComponent<HUDIndicatorManager>();
		Level.Trigger<GiveMana>("Mana", A, 2);
		Level.Trigger<GiveMana_SoulShard>("Shard", B, 2);
		MoveTo(player, A);
		// Checked right after MoveTo, so the pickup acts within the frame of contact.
		Assert.Equal(101, HUDManaManager.maximumMana);
		Assert.Equal("Mana upgraded!", Message(player));
		Assert.True(hud.manaUpgrade.activeSelf);
		Assert.True(Played(player.GetComponent<PlaySounds>().mana_pickup, 0.4f));
		Assert.Null(GameObject.Find("Mana"));
		// Three seconds of game time is enough for the notice to switch off.
		Host.Run(3);
		Assert.False(hud.manaUpgrade.activeSelf);
		MoveTo(player, B);
		Assert.Equal(121, HUDManaManager.maximumMana);
		Assert.True(hud.manaUpgrade_SoulShard.activeSelf);
		Host.Run(3);
		Assert.False(hud.manaUpgrade_SoulShard.activeSelf);
	}

	[Fact]
	public void J48_SoulsPickupAddsTwoToElevenSouls ()
	{
		// Five souls already saved; the pickup must add 2 to 11, hence the range 7 to 16.
		PlayerPrefs.SetInt("SoulNumber", 5);
		GameObject player = Player();
		Level.Trigger<GiveSouls>("Souls", A, 2);
		MoveTo(player, A);
		// 7 to 16 is 5 plus the smallest and largest gain.
		Assert.InRange(StaticVariableManager.soulNumber, 7, 16);
		Assert.Equal(StaticVariableManager.soulNumber + " total souls gathered!", Message(player));
		Assert.True(Played(player.GetComponent<PlaySounds>().souls_pickup, 0.5f));
		Assert.Null(GameObject.Find("Souls"));
	}

	/// <summary>
	/// The door zone plays the locked clip until the key is taken. The key sets the static unlocked
	/// flag and turns the door to 90 degrees within a second. Back in the zone, the unlocked clip
	/// plays and the zone goes away.
	/// </summary>
	[Fact]
	public void J49_KeyUnlocksTheDoorZone ()
	{
		GameObject player = Player();
		AudioClip locked = Clip(), unlocked = Clip(2);
		// Both clips go into the zone before it wakes.
		Level.Trigger<TouchAndPlaySpecialCondition>("DoorZone", A, 2, z => { z.specialEffectInitial = locked; z.specialEffectFinal = unlocked; });
		Level.Trigger<GiveKey>("Key", B, 2);
		GameObject door = Level.Make<RotateDoorKey>("KeyDoor", C).gameObject;
		// The door gets a second to start before the player moves.
		Host.Run(1);
		MoveTo(player, A);
		Assert.True(Played(locked, 1));
		MoveTo(player, B);
		Assert.True(RotateDoorKey.unlocked);
		Host.Run(1);
		Assert.True(door.transform.rotation == Quaternion.Euler(0, 90, 0));
		Assert.Equal("Key obtained!", Message(player));
		Assert.Null(GameObject.Find("Key"));
		// The second visit, after the key, must play the unlocked clip and remove the zone.
		MoveTo(player, A);
		Assert.True(Played(unlocked, 1));
		Assert.Null(GameObject.Find("DoorZone"));
		Level.Make<RotateDoorKey>("KeyDoor", C); // a reload locks the door again
		Host.Step();
		Assert.False(RotateDoorKey.unlocked);
	}

	/// <summary>
	/// A clip named Subsonic_Dark plays at 0.4, not 1. Leaving and coming back does not play it
	/// again.
	/// </summary>
	[Theory]
	[InlineData("Subsonic_Dark", 0.4f)]
	public void J49_LockedZoneSoundPlaysOnceAtItsVolume (string clip, float volume)
	{
		GameObject player = Player();
		// The clip is ten seconds long, so it is still around when the zone is entered again.
		Level.Trigger<TouchAndPlaySpecialCondition>("DoorZone", A, 2, z => z.specialEffectInitial = AudioClip.Create(clip, 441000, 1, 44100, false, false));
		MoveTo(player, A);
		AudioClip sound = GameObject.Find("DoorZone").GetComponent<TouchAndPlaySpecialCondition>().specialEffectInitial;
		Assert.True(Played(sound, volume));
		// Stepping out to the origin leaves the zone, so the next MoveTo is a fresh entry.
		MoveTo(player, Vector3.zero);
		MoveTo(player, A);
		Assert.Equal(1, Runtime.objects.Count(g => g.audio != null && g.audio.clip == sound));
	}

	[Fact]
	public void J50_BodyPartPickupCountsAndShowsProgress ()
	{
		// One saved part plus this pickup gives the "2/5" count.
		GameObject player = Player(1);
		Level.Trigger<PickupBodyPart>("BodyPart", A, 2);
		MoveTo(player, A);
		Assert.Equal(2, StaticVariableManager.bodyParts);
		Assert.Equal("2/5 body parts collected!", Message(player));
		Assert.True(Played(player.GetComponent<PlaySounds>().bodypart_pickup, 0.5f));
		Assert.Null(GameObject.Find("BodyPart"));
	}

	/// <summary>
	/// The large range means the player never takes these fireballs out of their particle manager's
	/// reach.
	/// </summary>
	static GameObject Fireball (string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<PlaygroundParticlesC>();
		// The range is set on the new component before any step.
		go.AddComponent<ManageTheParticles>().availableDistance = 1000;
		return go;
	}

	static Ch2_ActivateFireballs Fireballs ()
	{
		return Level.Make<Ch2_ActivateFireballs>("Fireballs", Vector3.zero, f =>
		{
			f.fireball1 = Fireball("Fireball1");
			f.fireball2 = Fireball("Fireball2");
			f.light1 = Obj("Light1");
			f.light2 = Obj("Light2");
			f.wall = Obj("Wall");
			f.pickupSound = Clip();
		});
	}

	/// <summary>
	/// Lit requires both fireballs emitting, both lights on and the wall hidden.
	/// </summary>
	static bool Lit (Ch2_ActivateFireballs f)
	{
		return f.fireball1.GetComponent<PlaygroundParticlesC>().emit && f.fireball2.GetComponent<PlaygroundParticlesC>().emit
			&& f.light1.activeSelf && f.light2.activeSelf && !f.wall.activeSelf;
	}

	/// <summary>
	/// The first part plays the pickup sound at 0.8. The second lights the fireballs, opens the
	/// wall and shakes the HUD once, and the announcement follows within 2 seconds.
	/// </summary>
	[Fact]
	public void J51_SecondBodyPartLightsFireballsAndOpensWall ()
	{
		GameObject player = Player();
		Ch2_ActivateFireballs f = Fireballs();
		Level.Trigger<PickupBodyPart>("BodyPart1", A, 2);
		Level.Trigger<PickupBodyPart>("BodyPart2", B, 2);
		// Before any pickup, everything must still be dark and the wall up.
		Host.Step();
		Assert.False(f.fireball1.GetComponent<PlaygroundParticlesC>().emit || f.light1.activeSelf || !f.wall.activeSelf);
		MoveTo(player, A);
		Host.Step();
		// The pickup sound is checked at the level the fireball script uses, 0.8.
		Assert.True(Played(f.pickupSound, 0.8f));
		MoveTo(player, B);
		Host.Step();
		Assert.True(Lit(f));
		Assert.Equal(1, player.GetComponent<vp_SimpleHUD>().shakeCount);
		// The announcement only appears after this wait.
		Host.Run(2);
		Assert.Equal("Something happened in the main hall!", Message(player));
	}

	/// <summary>
	/// Loading with two parts already counted lights everything within 3 seconds, with no shake and
	/// no message.
	/// </summary>
	[Fact]
	public void J51_FireballsLitAtLoadWithTwoPartsWithoutAnnouncement ()
	{
		GameObject player = Player(2);
		Ch2_ActivateFireballs f = Fireballs();
		// Three seconds covers the start-up check.
		Host.Run(3);
		Assert.True(Lit(f));
		Assert.Equal(0, player.GetComponent<vp_SimpleHUD>().shakeCount);
		Assert.Null(Message(player));
	}

	/// <summary>
	/// Dust starts hidden, so entering the door must show it.
	/// </summary>
	static CH2_ScaryDoor ScaryDoor (string name, Vector3 pos)
	{
		return Level.Trigger<CH2_ScaryDoor>(name, pos, 2, s =>
		{
			s.dust1 = Obj(name + "Dust1", false);
			s.dust2 = Obj(name + "Dust2", false);
			s.dust3 = Obj(name + "Dust3", false);
			s.monster_behind_door = Clip();
		});
	}

	/// <summary>
	/// With three parts, the first scary door shows its dust, plays its sound and goes away within
	/// 3 seconds. The fourth part opens the last door, and the scary door placed after it stays
	/// silent.
	/// </summary>
	[Fact]
	public void J52_FourthPartOpensLastDoorAndSilencesScaryDoor ()
	{
		GameObject player = Player(3);
		GameObject door = Obj("LastDoor");
		Level.Make<Open_Last_Door>("OpenLastDoor", Vector3.zero, o => o.door = door);
		// One door is placed before the body part and one after it, at A and C.
		CH2_ScaryDoor before = ScaryDoor("Scary1", A), after = ScaryDoor("Scary2", C);
		Level.Trigger<PickupBodyPart>("BodyPart", B, 2);
		MoveTo(player, A);
		Assert.True(before.dust1.activeSelf && before.dust2.activeSelf && before.dust3.activeSelf);
		Assert.True(Played(before.monster_behind_door, 1));
		// Three seconds later the first scary door is gone.
		Host.Run(3);
		Assert.Null(GameObject.Find("Scary1"));
		Assert.False(Open_Last_Door.last_door_opened);
		MoveTo(player, B);
		Host.Step();
		Assert.True(Open_Last_Door.last_door_opened);
		Assert.True(door.transform.rotation == Quaternion.Euler(0, 90, 0));
		Assert.Equal("A distant door sound is heard!", Message(player));
		// After the last door opens, entering the second scary door changes nothing.
		MoveTo(player, C);
		Host.Step();
		Assert.False(after.dust1.activeSelf);
		Assert.True(door.transform.rotation == Quaternion.Euler(0, 90, 0));
	}

	/// <summary>
	/// With four parts, the full-body trigger does nothing. After a fifth pickup, it shows the
	/// body, ghost and wall, hides the moon, blacks out the ambient light, shakes once, plays the
	/// thank-you clip and loads level 3 about 5 seconds later.
	/// </summary>
	[Fact]
	public void J53_FullBodyEndsChapterOnlyWithFiveParts ()
	{
		GameObject player = Player(4);
		// Full_Body is expected to load through this loading screen.
		Level.Make<LoadingScreen>("LoadingScreen", Vector3.zero, l => l.gameObject.AddComponent<UISprite>());
		Full_Body end = Level.Trigger<Full_Body>("FullBodyTrigger", B, 2, f =>
		{
			f.fullBody = Obj("FullBody");
			f.moon = Obj("Moon");
			f.ghost = Obj("Ghost");
			f.wall = Obj("GhostWall");
			f.thankYou = Clip();
		});
		MoveTo(player, B);
		Assert.False(end.fullBody.activeSelf || end.ghost.activeSelf || end.wall.activeSelf);
		// Leaving to the origin lets the player enter the trigger again later.
		MoveTo(player, Vector3.zero);
		Level.Trigger<PickupBodyPart>("BodyPart", A, 2);
		MoveTo(player, A);
		MoveTo(player, B);
		Assert.True(end.fullBody.activeSelf && end.ghost.activeSelf && end.wall.activeSelf);
		Assert.False(end.moon.activeSelf);
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Assert.Equal(1, player.GetComponent<vp_SimpleHUD>().shakeCount);
		Assert.True(Played(end.thankYou, 1));
		// Level 3 is loaded within 5.1 seconds.
		Host.Run(5.1f);
		Assert.Equal(3, Application.loadedLevel);
	}

	/// <summary>
	/// The shard stays hidden through each of the five upgrades and shows one step after the fifth.
	/// Each upgrade reports its count, for example "3/5 mana upgrades collected!".
	/// </summary>
	[Fact]
	public void J54_FiveManaUpgradesRevealSoulShard ()
	{
		GameObject player = Player();
		GameObject shard = Obj("SoulShard");
		Level.Make<Ch4_ManageSoulShard>("ShardManager", Vector3.zero, m => m.soulShard = shard);
		// Each upgrade sits 10 units further along z: 10, 20 and so on up to 50.
		for (int i = 1; i <= 5; i++)
		{
			Level.Trigger<Ch4_ManageManaUpgrades>("Upgrade" + i, new Vector3(0, 0, 10 * i), 2);
			Host.Step();
			Assert.False(shard.activeSelf);
			MoveTo(player, new Vector3(0, 0, 10 * i));
			Assert.Equal(i + "/5 mana upgrades collected!", Message(player));
		}
		// One more step lets the shard manager see the fifth upgrade.
		Host.Step();
		Assert.True(shard.activeSelf);
	}

	/// <summary>
	/// Ammo spawns at its target at start. It does not spawn again for 31 seconds while canSpawn is
	/// false, and it does within 30 seconds once canSpawn is set.
	/// </summary>
	[Fact]
	public void J55_AmmoSpawnsAtStartAndAgainOnlyWhenAllowed ()
	{
		GameObject ammo = Host.Prefab("Ammo");
		ammo.tag = "Ammo";
		GameObject target = Obj("AmmoSpot");
		target.transform.position = A;
		Level.Make<AmmoSpawner>("AmmoSpawner", Vector3.zero, s => { s.ammo = ammo; s.targetLocation = target; });
		Host.Step();
		Assert.Equal(A, GameObject.Find("Ammo(Clone)").transform.position);
		// After 31 seconds without permission there is still only the first ammo.
		Host.Run(31, 0.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Ammo"));
		// Setting canSpawn is what lets a second ammo appear.
		AmmoSpawner.canSpawn = true;
		Host.Run(30, 0.1f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ammo").Length);
	}
}
