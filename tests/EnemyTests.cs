/*
 * Tests for the game's enemy scripts, run with xUnit on the Scene base class: ghost and enemy
 * spawners, spawn buttons chosen with F under the mouse, the enemy trap, death counting by tag,
 * the boss's animator states and dialog, the final wave and ending, damage from animation events,
 * and equipping items. Each test builds its objects through Level.Make, Level.Trigger and
 * Host.Prefab originals. It then moves time with Host.Step and Host.Run and input with Host.Press,
 * and asserts on tags, positions, active flags, animator bools and log lines. Several tests read
 * or set static state shared between tests: the StaticVariableManager counters,
 * SpawnEnemies.elevatorGoingDown, EndBossTriggerCh5.canPress and InvDatabase.list.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
	/// <summary>A solid enemy with the tag, able to enter triggers, sending the messages on death.</summary>
	static AdvancedAiEnemy Enemy (string tag, float z, params string[] deathMessages)
	{
		GameObject go = Obj(tag, z);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>();
		AdvancedAiEnemy ai = go.AddComponent<AdvancedAiEnemy>();
		ai.deathMessages = deathMessages;
		return ai;
	}

	static BossController Boss ()
	{
		// The boss stands at At(60) with its own Animator and a growl clip; J69, J70 and J72 read
		// its animator bools through _anim.
		return Level.Make<BossController>("Charon", At(60), b => { b._anim = b.gameObject.AddComponent<Animator>(); b.bossGrawls = Clip(); });
	}

	/// <summary>
	/// F is down for one step and up for the next, so a script that reads the key sees a single
	/// press, and the next PressF starts a new one.
	/// </summary>
	static void PressF ()
	{
		Host.Press(KeyCode.F);
		Host.Step();
		Host.Release(KeyCode.F);
		Host.Step();
	}

	[Fact]
	public void J66_GhostsSpawnOverThirtySecondsAndAreCleared ()
	{
		GameObject player = Spawn();
		GameObject ghost = Host.Prefab("Ghost");
		ghost.tag = "Ghost";
		ghost.AddComponent<BoxCollider>();
		ghost.AddComponent<Rigidbody>();
		// The prefab carries the Ghost tag too, but as a prefab it stays out of the scene, so the
		// tag searches below count only clones.
		Level.Trigger<AIGhostsManager>("Ghosts", At(5), 2, m => { m.prefabToInstantiate = ghost; m.startingPoint = Obj("GhostStart", 50); m.availableDistance = 10; });
		// At 0.02 s a frame this is about 395 frames, and ten ghosts are expected by then.
		Host.Run(7.9f);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Ghost").Length);
		GameObject stray = GameObject.FindGameObjectWithTag("Ghost");
		// A ghost moved into the manager's trigger at At(5) is expected back at its starting
		// point, At(50).
		MoveTo(stray, At(5));
		Assert.True(stray.transform.position == At(50));
		// That makes 7.9 + 22.5 = 30.4 s in all, and 19 ghosts are expected by then.
		Host.Run(22.5f);
		Assert.Equal(19, GameObject.FindGameObjectsWithTag("Ghost").Length);
		Level.Trigger<ClearAllAIGhosts>("Clear", At(20), 2);
		// Walking into the clear trigger removes every ghost within one step.
		MoveTo(player, At(20));
		Host.Step();
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ghost"));
	}

	[Fact]
	public void J67_SpawnersPlaceTheirPrefabs ()
	{
		GameObject player = Spawn();
		GameObject ai = Host.Prefab("Horror");
		ai.tag = "Horror";
		Level.Make<SpawnAI>("SpawnAI", At(0), s => { s.prefabToInstantiate = ai; s.location = Obj("L0", 10); });
		Level.Make<SpawnCrate>("Crates", At(15), s => s.theCrate = Host.Prefab("Crate"));
		Level.Trigger<SpawnAICH2>("Ambush", At(20), 2, s => { s.prefabToInstantiate = ai; s.location1 = Obj("L1", 31); s.location2 = Obj("L2", 32); s.location3 = Obj("L3", 33); });
		Level.Trigger<TouchAndSpawn>("Touch", At(40), 2, s => { s.AIEnemy = ai; s.location = Obj("L4", 41); });
		// After one step, the crate sits at its spawner's own spot, At(15).
		Host.Step();
		Assert.True(GameObject.Find("Crate(Clone)").transform.position == At(15));
		// Within 3 s, SpawnAI has placed a Horror at its location, At(10).
		Host.Run(3);
		Assert.True(GameObject.FindGameObjectWithTag("Horror").transform.position == At(10));
		// The player passes twice through the ambush, the touch trigger and the start. The counts
		// below expect each trigger to spawn only once and the HUD to count one shock.
		for (int pass = 0; pass < 2; pass++)
		{
			MoveTo(player, At(20));
			MoveTo(player, At(40));
			MoveTo(player, At(0));
		}
		Assert.Equal(1, player.GetComponent<vp_SimpleHUD>().shockCount);
		GameObject[] horrors = GameObject.FindGameObjectsWithTag("Horror");
		// 5 = 1 from SpawnAI + 3 from the ambush (At(31), At(32), At(33)) + 1 from the touch
		// trigger (At(41)). The search returns them in that order, so index 3 is At(33) and index
		// 4 is At(41).
		Assert.Equal(5, horrors.Length);
		Assert.True(horrors[3].transform.position == At(33) && horrors[4].transform.position == At(41));
	}

	[Theory]
	[InlineData("SpawnHorror", "Horror(Clone)", 0)]
	[InlineData("SpawnKrasue", "Kasue(Clone)", 1)]
	[InlineData("SpawnSpirit", "Spirit(Clone)", 2)]
	[InlineData("SpawnSeer", "Seer(Clone)", 3)]
	[InlineData("SpawnHulk", "Hulk(Clone)", 4)]
	[InlineData("ElevatorControl", null, 0)]
	public void J67_FOnASpawnButtonSpawnsItsEnemyOrTogglesTheElevator (string tag, string spawned, int spot)
	{
		// The tag set on the button decides what F does: it spawns one enemy at At(100 + 10 ×
		// spot), or toggles the elevator for ElevatorControl.
		Camera eye = Obj("Eye", 0).AddComponent<Camera>();
		// Spot names follow the spot column, so Seer uses BlindSpawn at index 3, which is At(130).
		string[] spots = { "HorrorSpawn", "KasueSpawn", "SpiritSpawn", "BlindSpawn", "HulkSpawn" };
		for (int i = 0; i < spots.Length; i++)
			Obj(spots[i], 100 + 10 * i);
		Level.Make<SpawnEnemies>("Buttons", At(0), s =>
		{
			s.CameraMain = eye;
			s.AIHorror = Host.Prefab("Horror");
			s.AIKasue = Host.Prefab("Kasue");
			s.AISpirit = Host.Prefab("Spirit");
			s.AIBlindSeer = Host.Prefab("Seer");
			s.AIHulks = Host.Prefab("Hulk");
		});
		GameObject button = Obj("Button", 2);
		button.tag = tag;
		button.AddComponent<BoxCollider>();
		// The mouse is put at the screen's centre, where the test expects the ray from Eye to
		// reach the button at 2.
		Host.MoveMouse(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
		PressF();
		if (spawned == null)
		{
			// elevatorGoingDown is static: the first F sets it and the second clears it.
			Assert.True(SpawnEnemies.elevatorGoingDown);
			PressF();
			Assert.False(SpawnEnemies.elevatorGoingDown);
		}
		else
			Assert.True(GameObject.Find(spawned).transform.position == At(100 + 10 * spot));
	}

	[Theory]
	[InlineData("Horror", false, 70f)]
	[InlineData("Horror", true, 100f)]
	[InlineData("Spider", false, 100f)]
	public void J68_TrapHitsASolidHorrorInsideOnceASecond (string tag, bool isTrigger, float health)
	{
		Level.Trigger<InstaKillEnemy>("Trap", At(0), 4);
		AdvancedAiEnemy enemy = Enemy(tag, 10);
		enemy.collider.isTrigger = isTrigger;
		// A solid Horror inside the trap drops from 100 to 70 health within 2.1 s. With a trigger
		// collider, or with the Spider tag, it keeps 100.
		MoveTo(enemy.gameObject, At(0));
		Host.Run(2.1f);
		Assert.Equal(health, enemy.health);
	}

	[Fact]
	public void J69_EnemyDeathIsCountedHitsTheBossAndRemovesTheBody ()
	{
		BossController boss = Boss();
		// canCount lets TrackAIDeaths count the death. It and the kill counters are static fields,
		// so each test sets the ones it checks.
		StaticVariableManager.canCount = true;
		AdvancedAiEnemy horror = Enemy("Horror", 10, "FuckOffAndDie", "AIDied", "Destroy");
		horror.gameObject.AddComponent<TrackAIDeaths>();
		horror.gameObject.AddComponent<AIHasDied>().target = boss.gameObject;
		horror.gameObject.AddComponent<DestroyAI>().timer = 2;
		// GotHit(100) kills the enemy at once. Its death messages add one to firstAIisDead, set
		// exactly one of the boss's GetHit1 and GetHit2, and retag the enemy DeadHulk.
		horror.GotHit(100);
		Assert.Equal(1, StaticVariableManager.firstAIisDead);
		Assert.True(boss._anim.GetBool("GetHit1") ^ boss._anim.GetBool("GetHit2"));
		Assert.Equal("DeadHulk", horror.tag);
		// DestroyAI's timer is 2 s, so the body is still there at 1.9 s and gone at 2.1 s. horror
		// == null uses UnityEngine.Object's equality, which turns true once the object is
		// destroyed.
		Host.Run(1.9f);
		Assert.False(horror == null);
		Host.Run(0.2f);
		Assert.True(horror == null);
	}

	[Theory]
	[InlineData("Spider", true, 0, 1, 0)]
	[InlineData("SpiritForm", true, 0, 0, 1)]
	[InlineData("DementedHulk", true, 0, 0, 0)]
	[InlineData("Horror", false, 0, 0, 0)]
	public void J69_DeathsAreCountedByTagOnlyWhileCounting (string tag, bool counting, int first, int second, int third)
	{
		// The tag picks the counter: Spider adds to secondAIisDead, SpiritForm to thirdAIisDead
		// and DementedHulk to none. Nothing is counted while canCount is false.
		StaticVariableManager.canCount = counting;
		AdvancedAiEnemy enemy = Enemy(tag, 10, "FuckOffAndDie");
		enemy.gameObject.AddComponent<TrackAIDeaths>();
		enemy.GotHit(100);
		Assert.Equal(new[] { first, second, third }, new[] { StaticVariableManager.firstAIisDead, StaticVariableManager.secondAIisDead, StaticVariableManager.thirdAIisDead });
	}

	[Fact]
	public void J70_BossStatesStartOnceAndAreClearedOnEntry ()
	{
		BossController boss = Boss();
		Animator anim = boss._anim;
		// Each call sets its animator bools, and together they leave a One shot audio object
		// behind.
		boss.BeginAttacks();
		boss.Summon();
		boss.BossGetHit();
		Assert.True(anim.GetBool("Attack1"));
		Assert.True(anim.GetBool("StartAttack1") ^ anim.GetBool("StartAttack2"));
		Assert.True(anim.GetBool("GetHit1") ^ anim.GetBool("GetHit2"));
		Assert.NotNull(GameObject.Find("One shot audio"));
		// After 0.2 s, which is ten frames, each of the five state bools must be false again.
		Host.Run(0.2f);
		foreach (string state in new[] { "Attack1", "StartAttack1", "StartAttack2", "GetHit1", "GetHit2" })
			Assert.False(anim.GetBool(state), state);
	}

	EndBossTriggerCh5 BossDialog (GameObject player)
	{
		EndBossTriggerCh5 dialog = Level.Trigger<EndBossTriggerCh5>("BossTrigger", At(10), 2, e =>
		{
			e.collider1 = Obj("C1");
			e.collider2 = Obj("C2");
			e.collider3 = Obj("C3");
			foreach (GameObject c in new[] { e.collider1, e.collider2, e.collider3 })
				c.AddComponent<BoxCollider>();
			e.escapeDialogMessage = Obj("Escape");
			e.bridgeSound = Obj("BridgeSound");
			e.bossSound = Obj("BossSound");
			e.bossLocation = Obj("Boss", 60);
		});
		// The value is set to 3 so that J71 can see it reset to 0 when the player enters.
		StaticVariableManager.firstAIisDead = 3;
		PressF(); // does nothing before the player enters
		MoveTo(player, At(10));
		return dialog;
	}

	[Fact]
	public void J71_BossDialogFreezesThePlayerAndFSkipsIt ()
	{
		GameObject player = Spawn();
		EndBossTriggerCh5 dialog = BossDialog(player);
		GameObject escape = dialog.escapeDialogMessage, bridge = dialog.bridgeSound, music = dialog.bossSound;
		// Entering disables the player's vp_FPInput, shows the escape message, allows F, turns off
		// collider1's box, zeroes firstAIisDead and shows the first line.
		Assert.False(player.GetComponent<vp_FPInput>().enabled);
		Assert.True(escape.activeSelf && EndBossTriggerCh5.canPress);
		Assert.False(dialog.collider1.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0, StaticVariableManager.firstAIisDead);
		Assert.Equal("So you have come!", Message(player));
		// 2.5 s later, the second line is showing.
		Host.Run(2.5f);
		Assert.Equal("You are not welcome here, Broken One!", Message(player));
		// F skips the rest of the dialog: spawning starts, input comes back, the music turns on
		// and the bridge sound and escape message turn off. The dialog object is also destroyed,
		// so the line is unchanged 5 s later.
		PressF();
		Assert.True(StaticVariableManager.startSpawnAI && player.GetComponent<vp_FPInput>().enabled);
		Assert.True(music.activeSelf && !bridge.activeSelf && !escape.activeSelf);
		Assert.True(dialog == null);
		Host.Run(5);
		Assert.Equal("You are not welcome here, Broken One!", Message(player));
	}

	[Fact]
	public void J71_BossDialogPlayedToItsEndUnfreezesAndStartsSpawning ()
	{
		GameObject player = Spawn();
		EndBossTriggerCh5 dialog = BossDialog(player);
		// At 0.1 s a frame, the dialog still holds the player after 76.3 s. By 76.7 s it shows its
		// last line, frees the player and starts spawning.
		Host.Run(76.3f, 0.1f);
		Assert.False(StaticVariableManager.startSpawnAI || player.GetComponent<vp_FPInput>().enabled);
		Host.Run(0.4f, 0.1f);
		Assert.Equal("It's my duty to stop you on your path of destruction!", Message(player));
		Assert.True(StaticVariableManager.startSpawnAI && player.GetComponent<vp_FPInput>().enabled);
		Assert.True(dialog.bossSound.activeSelf && !dialog.bridgeSound.activeSelf && !dialog.escapeDialogMessage.activeSelf);
		// canPress is static and is false again at the end, so the F below skips nothing and the
		// dialog object stays.
		Assert.False(EndBossTriggerCh5.canPress);
		PressF(); // the dialog is over: F skips nothing
		Assert.False(dialog == null || dialog.escapeDialogMessage.activeSelf);
	}

	/// <summary>The final battle: four pillars that each spawn a Spider at their spot, and the ending's objects.</summary>
	static FinaLActions Finale (GameObject[] urns)
	{
		GameObject boss = Boss().gameObject;
		GameObject spider = Host.Prefab("Spider");
		spider.AddComponent<AdvancedAiEnemy>().deathMessages = new[] { "AIDied" };
		GameObject cam = Obj("FPSCamera");
		// The chained assignment adds both effects and disables each; J72 checks that PP_Amnesia
		// stays off.
		cam.AddComponent<PP_Amnesia>().enabled = cam.AddComponent<PP_Wiggle>().enabled = false;
		SpawnFinalEenemiesCh5[] pillars = new SpawnFinalEenemiesCh5[4];
		for (int i = 0; i < 4; i++)
		{
			urns[i] = Obj("Urn" + i);
			urns[i].SetActive(false);
			// Pillar i stands at At(70 + i), spawns its spider at At(80 + i) and owns urn i, which
			// starts hidden.
			pillars[i] = Level.Make<SpawnFinalEenemiesCh5>("Pillar" + i, At(70 + i), p =>
			{
				p.gameObject.AddComponent<BoxCollider>();
				p.enemyType1 = spider;
				p.enemyLocation1 = Obj("Spot", 80 + i);
				p.soulUrn = urns[i];
				p.boss = boss;
				p.teleport = Host.Prefab("Teleport");
			});
		}
		return Level.Make<FinaLActions>("Finale", At(90), f =>
		{
			f.rock = Obj("Rock");
			f.burn = Obj("Burn");
			f.rays = Obj("Rays");
			f.mirror = Obj("Mirror");
			f.forceField = Obj("ForceField");
			f.ghost = Obj("Ghost");
			f.spawnMirrorEffect = Host.Prefab("MirrorEffect");
			f.spawnMirrorLocation = Obj("MirrorSpot");
			f.playground_particles = Obj("Sparks").AddComponent<ParticlePlayground.PlaygroundParticlesC>();
			f.boss = boss;
			f.pillar1 = pillars[0].gameObject;
			f.pillar2 = pillars[1].gameObject;
			f.pillar3 = pillars[2].gameObject;
			f.pillar4 = pillars[3].gameObject;
			f.bossMusic = Obj("BossMusic");
		});
	}

	[Fact]
	public void J72_FirstWaveComesNineSecondsAfterTheDialogAndItsDeathsHitTheBoss ()
	{
		GameObject[] urns = new GameObject[4];
		FinaLActions finale = Finale(urns);
		Animator anim = finale.boss.GetComponent<BossController>()._anim;
		// One step in, the ending's rock is hidden and the particles do not emit.
		Host.Step();
		Assert.False(finale.rock.activeSelf || finale.playground_particles.emit);
		StaticVariableManager.startSpawnAI = true;
		// With startSpawnAI set, there is no spider at 8.9 s, and by 9.1 s there is one at pillar
		// 0's spot, At(80).
		Host.Run(8.9f);
		Assert.Null(GameObject.Find("Spider(Clone)"));
		Host.Run(0.2f);
		GameObject spider = GameObject.Find("Spider(Clone)");
		Assert.True(spider.transform.position == At(80));
		// The first wave turns on counting and urn 0 only, switches off pillar 1's collider and
		// puts the boss in StartAttack1 or StartAttack2.
		Assert.True(StaticVariableManager.canCount && urns[0].activeSelf && !urns[1].activeSelf);
		Assert.False(finale.pillar1.GetComponent<BoxCollider>().enabled);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("StartAttack1") || anim.GetCurrentAnimatorStateInfo(0).IsName("StartAttack2"));
		// Killing the spider makes the boss take a hit.
		spider.GetComponent<AdvancedAiEnemy>().GotHit(100);
		Assert.True(anim.GetBool("GetHit1") || anim.GetBool("GetHit2"));
	}

	[Theory]
	[InlineData(2, 2, 0, 2)]
	[InlineData(0, 0, 4, 3)]
	[InlineData(4, 0, 6, 4)]
	[InlineData(4, 4, 8, 0)]
	[InlineData(4, 3, 8, -1)]
	public void J72_FinalWaveOrEndingFollowsTheKillCounts (int first, int second, int third, int pillar)
	{
		GameObject[] urns = new GameObject[4];
		FinaLActions finale = Finale(urns);
		StaticVariableManager.firstAIisDead = first;
		StaticVariableManager.secondAIisDead = second;
		StaticVariableManager.thirdAIisDead = third;
		// After 6.2 s the kill counts pick the outcome: 2,2,0 lights urn 2; 0,0,4 urn 3; 4,0,6 urn
		// 4; 4,4,8 gives the ending (pillar 0, no urn); and 4,3,8 gives nothing (pillar -1).
		Host.Run(6.2f);
		// Only urn pillar − 1 may be active, and for pillar 0 and -1 no urn is active.
		for (int i = 0; i < 4; i++)
			Assert.Equal(i + 1 == pillar, urns[i].activeSelf);
		bool ending = pillar == 0;
		// Only the ending shows the rock, mirror, ghost and burn, starts the particles, raises the
		// force field and stops the boss music. It also either sets the boss's Attack1 or spawns
		// the mirror effect. The rays and PP_Amnesia stay off in every case.
		Assert.Equal(ending, finale.rock.activeSelf && finale.mirror.activeSelf && finale.ghost.activeSelf && finale.burn.activeSelf && finale.playground_particles.emit);
		Assert.Equal(ending, finale.forceField.activeSelf && !finale.bossMusic.activeSelf);
		Assert.Equal(ending, finale.boss.GetComponent<BossController>()._anim.GetBool("Attack1") || GameObject.Find("MirrorEffect(Clone)") != null);
		Assert.False(finale.rays.activeSelf || GameObject.Find("FPSCamera").GetComponent<PP_Amnesia>().enabled);
	}

	[Fact]
	public void J73_AnimationEventsHurtThePlayerInReachAndPlayTheirSounds ()
	{
		GameObject player = Spawn();
		vp_PlayerDamageHandler damage = player.GetComponent<vp_PlayerDamageHandler>();
		GameObject twin = Obj("AIEvilTwin(Clone)", -1.5f);
		AudioSource voice = twin.AddComponent<AudioSource>();
		ForwardDamage forward = twin.AddComponent<ForwardDamage>();
		AudioClip hurt = Clip(), step = Clip();
		// The mask holds only the Player layer, so the twin's damage can reach the player.
		forward.mask = 1 << LayerMask.NameToLayer("Player");
		forward.damageSounds = new List<AudioClip> { hurt };
		forward.steppingSounds = new List<AudioClip> { step };
		// SendDamage 0.25 within reach leaves the player at 0.75 health and records the twin's
		// name as the last enemy. It also plays the hurt clip at volume 0.8.
		twin.SendMessage("SendDamage", 0.25f);
		Assert.Equal(0.75f, damage.m_CurrentHealth, 4);
		Assert.Equal("AIEvilTwin(Clone)", damage.lastEnemy);
		Assert.True(voice.clip == hurt && voice.isPlaying && voice.volume == 0.8f);
		// SendSoundRun plays the step clip at volume 0.2.
		twin.SendMessage("SendSoundRun");
		Assert.True(voice.clip == step && voice.isPlaying && voice.volume == 0.2f);
		// At At(-3) the player is out of reach, so health stays 0.75 and no hurt clip replaces the
		// step clip.
		twin.transform.position = At(-3);
		twin.SendMessage("SendDamage", 0.25f);
		Assert.Equal(0.75f, damage.m_CurrentHealth, 4);
		Assert.True(voice.clip == step);
	}

	[Fact]
	public void J74_InventoryEquipsAttachesAndSwapsThroughSlots ()
	{
		// InvDatabase.list is static, so it is emptied before this test adds its own database.
		InvDatabase.list.Clear();
		// Slot 1 serves as the weapon slot for the item, for the hand's attachment point and for
		// the UI slot.
		const InvBaseItem.Slot weapon = (InvBaseItem.Slot)1;
		Level.Make<InvDatabase>("Items", At(0), d => { d.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = weapon, attachment = Host.Prefab("SwordModel") }); });
		GameObject hand = null;
		EquipItems equip = Level.Make<EquipItems>("Hero", At(0), e =>
		{
			e.itemIDs = new[] { 1, 99 };
			hand = Level.Child(e.gameObject, "Hand");
			hand.AddComponent<InvAttachmentPoint>().slot = weapon;
		});
		// After one step, EquipItems has put item 1 into an InvEquipment on Hero and destroyed
		// itself. ID 99 matches no item and logs a warning.
		Host.Step();
		InvEquipment gear = GameObject.Find("Hero").GetComponent<InvEquipment>();
		Assert.True(equip == null);
		Assert.Equal("Sword", gear.GetItem(weapon).baseItem.name);
		// The sword model's clone hangs under the hand, which is the attachment point for the same
		// slot.
		Assert.True(GameObject.Find("SwordModel(Clone)").transform.parent == hand.transform);
		Assert.Contains("Warning: Can't resolve the item ID of 99", Host.log);
		UIEquipmentSlot slot = Obj("WeaponSlot").AddComponent<UIEquipmentSlot>();
		slot.equipment = gear;
		slot.slot = weapon;
		UIStorageSlot bag = Obj("BagSlot").AddComponent<UIStorageSlot>();
		bag.storage = Obj("Bag").AddComponent<UIItemStorage>();
		bag.storage.maxItemCount = 1;
		// Clicking the equipment slot and then the one-item bag slot moves the sword into the bag.
		// The step lets the model clone's destroy take effect.
		slot.SendMessage("OnClick");
		bag.SendMessage("OnClick");
		Host.Step();
		Assert.Null(gear.GetItem(weapon));
		Assert.Null(GameObject.Find("SwordModel(Clone)"));
		Assert.Equal("Sword", bag.storage.GetItem(0).baseItem.name);
		Obj("Reward").AddComponent<EquipRandomItem>().equipment = gear;
		// The sword is the database's only item, so the reward click is expected to equip it
		// again.
		GameObject.Find("Reward").SendMessage("OnClick");
		Assert.Equal("Sword", gear.GetItem(weapon).baseItem.name);
	}
}
