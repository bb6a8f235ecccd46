/*
 * Checks trigger-zone scripts by spawning the player and placing zones from Zone along the z axis.
 * The player, or another rigid body, is moved into them, and the tests check HUD messages, shakes,
 * object state, destroyed components and sounds being played. Zone builds each zone inactive and
 * sets the script's fields by name from alternating name and value arguments before activating it,
 * so the script first runs with its fields in place. Played here only counts sounds that are
 * playing, on untagged objects.
 */
using System;
using UnityEngine;
using Xunit;

public class TriggerTests : Scene
{
	/// <summary>A trigger box of size 2 at z with the script of that type, fields set before it wakes.</summary>
	static Component Zone (Type type, float z, params object[] fields)
	{
		// The object is named after the script type, so tests can find it with GameObject.Find.
		GameObject go = Obj(type.Name, z);
		// The object is inactive before the script is added, so the script cannot run with unset
		// fields.
		go.SetActive(false);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 2);
		Component c = go.AddComponent(type);
		// Arguments come in name and value pairs: Zone(typeof(TouchAndOpen), 20, "shut", shut,
		// "open", open) sets two fields. An odd count throws on fields[i + 1].
		for (int i = 0; i < fields.Length; i += 2)
			type.GetField((string)fields[i]).SetValue(c, fields[i + 1]);
		go.SetActive(true);
		return c;
	}

	/// <summary>Whether a source plays the clip at that volume now.</summary>
	static bool Played (AudioClip clip, float volume)
	{
		// Only objects tagged "Untagged" are searched. The source must be playing, with a volume
		// within 1e-4.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Untagged"))
			if (go.audio != null && go.audio.clip == clip && go.audio.isPlaying && Math.Abs(go.audio.volume - volume) < 1e-4f)
				return true;
		return false;
	}

	/// <summary>
	/// For each of the 20 journal triggers, entry shows "New journal entry!" and sets the matching
	/// showEntry static to 1. A second zone of the same type is then removed without a message.
	/// </summary>
	[Theory]
	[InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
	[InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
	[InlineData(11)] [InlineData(12)] [InlineData(13)] [InlineData(14)] [InlineData(15)]
	[InlineData(16)] [InlineData(17)] [InlineData(18)] [InlineData(19)] [InlineData(20)]
	public void J56_JournalTriggerUnlocksItsEntryOnceAndIsRemovedWhenUnlocked (int n)
	{
		GameObject player = Spawn();
		StaticVariableManager.bodyParts = 2; // Trigger7 and Trigger8 wait on body parts, not on entry
		Zone(Type.GetType("Trigger" + n + ", Game"), 10);
		MoveTo(player, At(10));
		Host.Run(6);
		Assert.StartsWith("New journal entry!", Message(player));
		Assert.Equal(1, typeof(HUDIndicatorManager).GetField("showEntry" + n).GetValue(null));
		// Clearing the message lets the final check prove the second zone says nothing.
		player.GetComponent<vp_SimpleHUD>().message = "";
		// This second zone is built after the entry is already unlocked.
		Component again = Zone(Type.GetType("Trigger" + n + ", Game"), 20);
		Host.Step();
		MoveTo(player, At(20));
		Host.Run(6);
		Assert.True(again == null);
		Assert.Equal("", Message(player));
	}

	/// <summary>
	/// The zones sit 10 apart, from 10 to 60. TouchAndOpen and TouchAndClose share the shut and
	/// open objects, so the zone at 20 opens the door and the one at 50 shuts it again.
	/// </summary>
	[Fact]
	public void J57_TouchTriggersSwapDoorsDestroyAndReveal ()
	{
		GameObject player = Spawn();
		GameObject gone = Obj("Gone"), shut = Obj("Shut"), open = Obj("Open"), hidden = Obj("Hidden"), statue = Obj("Statue", 40), rubble = Obj("Rubble");
		Zone(typeof(TouchAndActivate), 10, "destroyThis", gone);
		// The open object starts active but must be hidden after the first step.
		Zone(typeof(TouchAndOpen), 20, "shut", shut, "open", open);
		Zone(typeof(TouchMakeActive), 30, "targetObject", hidden);
		Zone(typeof(TouchAndDestroyStatue), 40, "destroyObject", statue, "ParticlePrefab", Host.Prefab("Dust"), "dissapear", Clip());
		// The same two objects are passed again, swapped back by this zone.
		Zone(typeof(TouchAndClose), 50, "shut", shut, "open", open);
		Zone(typeof(TouchAndDestroy), 60, "destroyObject", rubble);
		Host.Step();
		Assert.False(open.activeSelf || hidden.activeSelf);
		MoveTo(player, At(10));
		Host.Run(4);
		Assert.True(gone == null);
		Assert.Equal("Investigate the main hall!", Message(player));
		Assert.Equal(1, player.GetComponent<vp_SimpleHUD>().shakeCount);
		MoveTo(player, At(20));
		Host.Run(4);
		Assert.True(open.activeSelf && !shut.activeSelf);
		Assert.Equal("A door opened somewhere", Message(player));
		MoveTo(player, At(30));
		Host.Step();
		Assert.True(hidden.activeSelf);
		Assert.Null(GameObject.Find("TouchMakeActive"));
		MoveTo(player, At(40));
		Host.Step();
		Assert.True(statue == null);
		Assert.True(GameObject.Find("Dust(Clone)").transform.position == At(40));
		MoveTo(player, At(50));
		Host.Run(4);
		Assert.True(shut.activeSelf && !open.activeSelf);
		Assert.Equal("A door is shut", Message(player));
		MoveTo(player, At(60));
		Host.Step();
		Assert.True(rubble == null);
	}

	/// <summary>
	/// A body tagged Kaboom that reaches the zone is destroyed and replaced by the prefab at the
	/// cauldron, z 50, with a delivery message. The player entering the same zone dies.
	/// </summary>
	[Fact]
	public void J58_TouchAndDieHurtsThePlayerAndReplacesADeliveredKaboom ()
	{
		GameObject player = Spawn();
		// The location object sits at z 50, where the replacement must appear.
		Zone(typeof(TouchAndDie), 10, "kaboom", Host.Prefab("Kaboom"), "location", Obj("Cauldron", 50));
		GameObject bottle = Obj("Bottle", 30);
		bottle.tag = "Kaboom";
		bottle.AddComponent<BoxCollider>();
		bottle.AddComponent<Rigidbody>();
		// The bottle, not the player, enters first; it needs a collider and a rigid body to touch
		// the trigger.
		MoveTo(bottle, At(10));
		Host.Step();
		Assert.True(bottle == null);
		Assert.True(GameObject.Find("Kaboom(Clone)").transform.position == At(50));
		Assert.Equal("Liquid Cuprastonite delivered in Main Hall!", Message(player));
		MoveTo(player, At(10));
		Assert.True(vp_PlayerDamageHandler.PlayerIsDead);
	}

	/// <summary>
	/// Each sound zone plays once and goes away. The whisper prefab is removed within 3 seconds,
	/// and the on-visible sound plays only once the player has entered its zone.
	/// </summary>
	[Fact]
	public void J59_SoundTriggersPlayOnceThenGo ()
	{
		GameObject player = Spawn();
		StaticVariableManager.canPlayVoiceover = 1;
		AudioClip dark = Clip(5), line = Clip(5), scry = Clip(5), seen = Clip(5);
		dark.name = "Subsonic_Dark";
		// The clip is named Subsonic_Dark, and the check below expects it at 0.1 even though the
		// volume field is 1.
		Zone(typeof(TouchAndPlaySound), 10, "specialEffect", dark, "volume", 1f);
		// destroyIn 2 means the whisper is gone by the 3-second check.
		Component whispers = Zone(typeof(InstantiateSound), 20, "soundToInstantiate", Host.Prefab("Whisper"), "destroyIn", 2f);
		Component line2 = Zone(typeof(Line2), 30, "line", line);
		Component scryOut = Zone(typeof(ScryOutSound), 30, "scryOut", scry);
		Component visible = Zone(typeof(OnVisibleSound), 40, "soundEffect", seen);
		MoveTo(player, At(10));
		// The sound is checked right after entry, while it still plays.
		Assert.True(Played(dark, 0.1f));
		MoveTo(player, At(20));
		Assert.NotNull(GameObject.Find("Whisper(Clone)"));
		MoveTo(player, At(30));
		Assert.True(Played(line, 0.7f) && Played(scry, 1));
		Host.Run(3);
		// The line, scry and whisper zones are all removed by now.
		Assert.True(whispers == null && line2 == null && scryOut == null);
		Assert.Null(GameObject.Find("Whisper(Clone)"));
		// Before the player reaches its zone, becoming visible plays nothing.
		visible.SendMessage("OnBecameVisible");
		Assert.False(Played(seen, 1));
		MoveTo(player, At(40));
		visible.SendMessage("OnBecameVisible");
		Assert.True(Played(seen, 1));
	}

	/// <summary>
	/// PlaySounds plays mana at 0.4. ManageTheSound enables its source only within 5 units.
	/// Entering the environment source starts PlayCoolLine's subsonic sound at 0.1 and its
	/// environment clip, and the environment flag clears within 38 seconds. Repeated deaths
	/// eventually play a respawn line.
	/// </summary>
	[Fact]
	public void J59_PlayerSoundsAndDistanceManagedSource ()
	{
		GameObject player = Spawn();
		AudioClip mana = Clip(), env = Clip(), subsonic = Clip();
		player.GetComponent<PlaySounds>().mana_pickup = mana;
		player.GetComponent<PlaySounds>().Mana_Pickup();
		Assert.True(Played(mana, 0.4f));
		player.AddComponent<AudioSource>();
		PlayCoolLine cool = player.AddComponent<PlayCoolLine>();
		cool.subsonicSound = subsonic;
		cool.coolEnvironmentSounds2 = new System.Collections.Generic.List<AudioClip> { env };
		// availableDistance 5 from z 10: the source starts disabled with the player at the origin.
		Component source = Zone(typeof(ManageTheSound), 10, "availableDistance", 5f);
		source.gameObject.AddComponent<AudioSource>();
		// The name and tag mark this as an environment source for PlayCoolLine.
		source.name = "TouchSoundSource_Env2";
		source.tag = "EnviromentalSound";
		Host.Step();
		Assert.False(source.audio.enabled);
		MoveTo(player, At(10));
		Assert.True(source.audio.enabled);
		Assert.True(Played(subsonic, 0.1f) && cool.audio.clip == env && cool.audio.isPlaying);
		Assert.True(PlayCoolLine.playEnvironment);
		// 38 seconds is enough for playEnvironment to clear.
		Host.Run(38);
		Assert.False(PlayCoolLine.playEnvironment);
		AudioClip respawn = Clip(5);
		cool.coolRespawnSounds = new System.Collections.Generic.List<AudioClip> { respawn };
		StaticVariableManager.canPlayVoiceover = 1;
		for (int i = 0; i < 30 && cool.audio.clip != respawn; i++) // a line at about 4 respawns in 9
		{
			player.SendMessage("Damage", 1f);
			Host.Run(4.1f);
		}
		Assert.True(cool.audio.clip == respawn && cool.audio.isPlaying);
	}

	/// <summary>
	/// PassTheDoor, teleportBack1 and DemoTeleportPlayground each copy the target's position and
	/// rotation onto the player. HammerTeleport also swaps the coffin cover, shows the items and
	/// shakes once, and MirrorTeleport moves the player when its MoveTo is called directly.
	/// </summary>
	[Fact]
	public void J60_TeleportsPutThePlayerOnTheirTarget ()
	{
		GameObject player = Spawn();
		GameObject target = Obj("Target", 200);
		target.transform.rotation = Quaternion.Euler(0, 90, 0);
		Type[] doors = { typeof(PassTheDoor), typeof(teleportBack1), typeof(DemoTeleportPlayground) };
		for (int i = 0; i < doors.Length; i++)
		{
			Zone(doors[i], 10 * (i + 1), "target", target);
			MoveTo(player, At(10 * (i + 1)));
			// The type name is passed as the failure message, showing which door failed.
			Assert.True(player.transform.position == target.transform.position && player.transform.rotation == target.transform.rotation, doors[i].Name);
		}
		GameObject on = Obj("CoverOn"), off = Obj("CoverOff"), hammer = Obj("Hammer"), body = Obj("Body");
		// The crypt at z 300 is the hammer's target.
		Zone(typeof(HammerTeleport), 50, "target", Obj("Crypt", 300), "coffinCoverOn", on, "coffinCoverOff", off, "warhammer", hammer, "body", body);
		Host.Step();
		Assert.False(off.activeSelf || hammer.activeSelf || body.activeSelf);
		MoveTo(player, At(50));
		Assert.True(player.transform.position == At(300));
		Assert.True(off.activeSelf && hammer.activeSelf && body.activeSelf && !on.activeSelf);
		Assert.Equal(1, player.GetComponent<vp_SimpleHUD>().shakeCount);
		// No trigger is involved here; MoveTo is called on the component.
		Obj("Mirror").AddComponent<MirrorTeleport>().target = Obj("Beyond", 400);
		GameObject.Find("Mirror").GetComponent<MirrorTeleport>().MoveTo();
		Assert.True(player.transform.position == At(400));
	}

	/// <summary>
	/// Entry shuts the door at once. By 0.5 seconds the ghost shows and both camera effects are on,
	/// and by 2.7 seconds the ghost stands at the spot, z 30. By 11.7 seconds the ghost and effects
	/// are off, the door is open again and the zone is destroyed.
	/// </summary>
	[Fact]
	public void J61_ShutDoorSlamsShowsTheGhostThenReopensAndGoes ()
	{
		GameObject player = Spawn();
		GameObject cam = GameObject.Find("FPSCamera");
		// The effects start disabled, so turning them on can only come from ShutDoor.
		cam.GetComponent<PP_Amnesia>().enabled = cam.GetComponent<PP_Wiggle>().enabled = false;
		GameObject opened = Obj("Opened"), shut = Obj("Shut"), ghost = Obj("Ghost", 20), spot = Obj("Spot", 30);
		Component door = Zone(typeof(ShutDoor), 10, "doorOpened", opened, "doorShut", shut, "ghost", ghost, "location1", spot);
		Host.Step();
		Assert.False(ghost.activeSelf || shut.activeSelf);
		MoveTo(player, At(10));
		Assert.True(shut.activeSelf && !opened.activeSelf);
		// 0.5 seconds after entry.
		Host.Run(0.5f);
		Assert.True(ghost.activeSelf && cam.GetComponent<PP_Amnesia>().enabled && cam.GetComponent<PP_Wiggle>().enabled);
		Host.Run(2.2f);
		Assert.True(ghost.activeSelf && ghost.transform.position == At(30));
		Host.Run(9);
		Assert.False(ghost.activeSelf || cam.GetComponent<PP_Amnesia>().enabled || cam.GetComponent<PP_Wiggle>().enabled);
		Assert.True(opened.activeSelf && !shut.activeSelf);
		Assert.True(door == null);
	}

	/// <summary>
	/// The chair's trigger sphere has radius 2 at z 10, so z 9 is inside. After the second entry
	/// the chair moves past z 10 with one drag sound, and within 2.1 seconds the collider and
	/// script are disabled.
	/// </summary>
	[Fact]
	public void J62_DragChairPushesTheChairForTwoSeconds ()
	{
		GameObject player = Spawn();
		GameObject chair = Obj("Chair", 10);
		SphereCollider sphere = chair.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 2;
		chair.AddComponent<Rigidbody>();
		DragChair drag = chair.AddComponent<DragChair>();
		drag.dragChairSound = Clip(5);
		// The first visit and its half second come before the leave and re-entry.
		MoveTo(player, At(9));
		Host.Run(0.5f);
		// Moving to z -10 leaves the sphere, so the next move re-enters it.
		MoveTo(player, At(-10));
		MoveTo(player, At(9));
		Host.Run(0.5f);
		Assert.True(chair.transform.position.z > 10);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.audio != null && g.audio.clip == drag.dragChairSound);
		Host.Run(1.1f);
		Assert.False(sphere.enabled || drag.enabled);
	}

	/// <summary>
	/// Three ores dropped into the smelter are each destroyed on contact. About 3 seconds after the
	/// last one, a bottle appears at the spout, z 30, and the message changes.
	/// </summary>
	[Fact]
	public void J63_SmelterTurnsThreeOresIntoABottle ()
	{
		GameObject player = Spawn();
		Zone(typeof(Smelter), 10, "output", Host.Prefab("Bottle"), "location", Obj("Spout", 30));
		Host.Run(1.1f);
		for (int i = 0; i < 3; i++)
		{
			GameObject ore = Obj("Cuprastonite");
			ore.AddComponent<BoxCollider>();
			ore.AddComponent<Rigidbody>();
			MoveTo(ore, At(10));
			Host.Step();
			Assert.True(ore == null);
		}
		Assert.Equal("Cuprastonite added!", Message(player));
		Host.Run(3.1f);
		Assert.Equal("Smelter finished working!", Message(player));
		Assert.True(GameObject.Find("Bottle(Clone)").transform.position == At(30));
	}

	/// <summary>
	/// With the player at the origin, 20 units away, the lamp and fog are off and the ambient light
	/// is at 0.5. At z 18, within 5 units, the lamp and fog turn on and the ambient light rises to
	/// 5.
	/// </summary>
	[Fact]
	public void J64_LightsAndParticlesFollowThePlayersDistance ()
	{
		GameObject player = Spawn();
		Light lamp = Obj("Lamp", 20).AddComponent<Light>();
		lamp.gameObject.AddComponent<ManageTheLight>().availableDistance = 5;
		Light ambient = Obj("Ambient", 20).AddComponent<Light>();
		ambient.gameObject.AddComponent<ManageTheAmbientLight>();
		ParticlePlayground.PlaygroundParticlesC fog = Obj("Fog", 20).AddComponent<ParticlePlayground.PlaygroundParticlesC>();
		fog.gameObject.AddComponent<ManageTheParticles>().availableDistance = 5;
		Host.Step();
		Assert.False(lamp.enabled || fog.emit);
		Assert.Equal(0.5f, ambient.intensity, 3);
		// 2 units from the lights, inside the range of 5.
		MoveTo(player, At(18));
		Assert.True(lamp.enabled && fog.emit);
		Assert.Equal(5f, ambient.intensity, 3);
	}

	/// <summary>
	/// These effects run on time alone, with no player spawned.
	/// </summary>
	[Fact]
	public void J64_TimedAmbientEffects ()
	{
		Light candle = Obj("Candle").AddComponent<Light>();
		candle.gameObject.AddComponent<LightIntensity>();
		GameObject skull = Obj("Skull", 0);
		skull.AddComponent<FloatingSkull>();
		GameObject sparks = Obj("Sparks");
		sparks.AddComponent<ParticlePlayground.PlaygroundParticlesC>().emit = false;
		sparks.AddComponent<ParticlePlaygroundOnEnable>();
		ParticleEmitter smoke = Obj("Smoke").AddComponent<ParticleEmitter>();
		StopEmitter stop = smoke.gameObject.AddComponent<StopEmitter>();
		stop.theEmitter = smoke;
		stop.time = 1;
		TestSit sitter = Obj("Sitter", 0).AddComponent<TestSit>();
		sitter.target = Obj("Seat", 10).transform;
		sitter.speed = 2;
		// After 3.8 seconds the candle is at 0, the skull has left y 0, the sparks emit and the
		// smoke stopped after its 1-second time. The sitter at speed 2 is at 2 × 3.8 = 7.6.
		Host.Run(3.8f);
		Assert.Equal(0f, candle.intensity, 2);
		Assert.NotEqual(0f, skull.transform.position.y);
		Assert.True(sparks.GetComponent<ParticlePlayground.PlaygroundParticlesC>().emit);
		Assert.False(smoke.emit);
		// 7.6 units along the 10-unit path.
		Assert.Equal(7.6f, sitter.transform.position.z, 2);
		// Two more seconds would carry the sitter to 11.6, but it must end exactly at the seat, z
		// 10.
		Host.Run(2);
		Assert.True(sitter.transform.position == At(10));
	}

	/// <summary>
	/// Each image effect must render the camera's frame through its own shader.
	/// </summary>
	[Theory]
	[InlineData(typeof(SepiaToneEffect))]
	[InlineData(typeof(TwirlEffect))]
	public void J65_ImageEffectDrawsTheFrameThroughItsShader (Type type)
	{
		Camera cam = Obj("Camera").AddComponent<Camera>();
		cam.targetTexture = new RenderTexture(64, 64, 24);
		ImageEffectBase effect = (ImageEffectBase)cam.gameObject.AddComponent(type);
		// The shader is looked up as "Hidden/" plus the type name, for example
		// "Hidden/TwirlEffect".
		effect.shader = Shader.Find("Hidden/" + type.Name);
		Host.Step();
		Material drawn = cam.targetTexture.drawnWith;
		Assert.NotNull(cam.targetTexture.drawnFrom);
		Assert.Same(effect.shader, drawn.shader);
	}
}
