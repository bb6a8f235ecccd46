// The host's part of a level scene, built in code: the objects and field values that the scene would
// hold. The tests build their scenes with it too.
using UnityEngine;

public static class Level
{
	/// <summary>An object built inactive, given its fields by setup, then activated, as a scene load does.</summary>
	public static T Make<T> (string name, Vector3 position, System.Action<T> setup = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = position;
		T component = go.AddComponent<T>();
		if (setup != null)
			setup(component);
		go.SetActive(true);
		return component;
	}

	/// <summary>A trigger box of the given size, with the script T on it.</summary>
	public static T Trigger<T> (string name, Vector3 position, float size, System.Action<T> setup = null) where T : Component
	{
		return Make<T>(name, position, c =>
		{
			BoxCollider box = c.gameObject.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(size, size, size);
			if (setup != null)
				setup(c);
		});
	}

	public static GameObject Child (GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The player prefab that StartGame instantiates as "AdvancedDemoPlayer(Clone)".</summary>
	public static GameObject PlayerPrefab ()
	{
		GameObject player = Host.Prefab("AdvancedDemoPlayer");
		player.tag = "Player";
		player.layer = LayerMask.NameToLayer("Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<vp_FPPlayerEventHandler>();
		player.AddComponent<vp_PlayerDamageHandler>();
		player.AddComponent<vp_SimpleHUD>();
		player.AddComponent<vp_FPInput>();
		player.AddComponent<vp_FPController>();
		player.AddComponent<vp_FPWeaponHandler>();
		player.AddComponent<PlaySounds>();
		player.AddComponent<CheckForAGun>();
		player.AddComponent<LoadMyGuns>();
		player.AddComponent<LinkToCharacter>();
		GameObject camera = Child(player, "FPSCamera");
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0, 0.8f, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<vp_FPCamera>();
		camera.AddComponent<PP_Amnesia>();
		camera.AddComponent<PP_Wiggle>();
		camera.AddComponent<PP_Pulse>();
		return player;
	}

	static GameObject Hud (GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UILabel>();
		return go;
	}

	/// <summary>The manager object "Start": it spawns the player at the spawn point or at a checkpoint marker.</summary>
	public static StartGame Start (GameObject playerPrefab, Vector3 spawn, params Vector3[] checkpointMarkers)
	{
		GameObject start = new GameObject("Start");
		start.SetActive(false);
		start.AddComponent<StaticVariableManager>();
		HUDIndicatorManager hud = start.AddComponent<HUDIndicatorManager>();
		GameObject gui = Child(start, "HUD");
		hud.theGUI = gui;
		hud.revolverName = Hud(gui, "RevolverName");
		hud.revolverClips = Hud(gui, "RevolverClips");
		hud.bulletIcon = Hud(gui, "BulletIcon");
		hud.revolverBullets = Hud(gui, "RevolverBullets");
		hud.journal = Hud(gui, "Journal");
		hud.help = Hud(gui, "Help");
		hud.manaUpgrade = Hud(gui, "ManaUpgrade");
		hud.manaUpgrade_SoulShard = Hud(gui, "ManaUpgrade_SoulShard");
		hud.manaCounter = Hud(gui, "ManaCounter");
		hud.staminaCounter = Hud(gui, "StaminaCounter");
		hud.hexagram = Hud(gui, "Hexagram");
		start.AddComponent<GameSave>();
		start.AddComponent<HUDManaManager>().manaIndicator = hud.manaCounter.GetComponent<UILabel>();
		StartGame game = start.AddComponent<StartGame>();
		game.prefabToInstantiate = playerPrefab;
		game.location = Child(start, "PlayerSpawn");
		game.location.transform.position = spawn;
		game.optionMenu = Child(start, "OptionsGUI");
		game.journal = hud.journal;
		GameObject[] markers = new GameObject[4];
		for (int i = 0; i < markers.Length; i++)
		{
			markers[i] = Child(start, "Checkpoint" + (i + 1) + "Marker");
			markers[i].transform.position = i < checkpointMarkers.Length ? checkpointMarkers[i] : spawn;
		}
		game.checkpoint1 = markers[0];
		game.checkpoint2 = markers[1];
		game.checkpoint3 = markers[2];
		game.checkpoint4 = markers[3];
		start.SetActive(true);
		return game;
	}

	/// <summary>A candle checkpoint that saves through the "Start" object's GameSave.</summary>
	public static Checkpoint Checkpoint (int number, Vector3 position)
	{
		return Trigger<Checkpoint>("Checkpoint" + number, position, 2, c =>
		{
			c.checkpointNumber = number;
			c.candle1 = Child(c.gameObject, "Candle1");
			c.candle2 = Child(c.gameObject, "Candle2");
			c.candle1_lit = Child(c.gameObject, "Candle1_lit");
			c.candle2_lit = Child(c.gameObject, "Candle2_lit");
			c.saveCheckpoint = GameObject.Find("Start");
		});
	}
}
