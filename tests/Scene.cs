// The tests' shared base: each test gets an empty scene, PlayerPrefs in a temporary file and the
// game's statics back at their start values. The game keeps its state in statics, so tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
	static Dictionary<FieldInfo, object> s_Initial;
	readonly string m_Prefs = Path.GetTempFileName();

	protected Scene ()
	{
		if (s_Initial == null)
		{
			s_Initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(StartGame).Assembly.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly)
							s_Initial[f] = f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> pair in s_Initial)
			pair.Key.SetValue(null, pair.Value);
		Host.Reset();
		Host.PlayerPrefsFile = m_Prefs;
	}

	public void Dispose ()
	{
		File.Delete(m_Prefs);
	}

	/// <summary>Loads the level by index, then builds the "Start" object, which spawns the player; runs one second.</summary>
	protected static GameObject Spawn (int level = 1, params Vector3[] checkpointMarkers)
	{
		Application.LoadLevel(level);
		Host.Step();
		Level.Start(Level.PlayerPrefab(), Vector3.zero, checkpointMarkers);
		Host.Run(1);
		return GameObject.Find("AdvancedDemoPlayer(Clone)");
	}

	protected static Vector3 At (float z)
	{
		return new Vector3(0, 0, z);
	}

	protected static GameObject Obj (string name, float z = 100)
	{
		GameObject go = new GameObject(name);
		go.transform.position = At(z);
		return go;
	}

	protected static AudioClip Clip (float seconds = 1)
	{
		return AudioClip.Create("clip", (int)(44100 * seconds), 1, 44100, false, false);
	}

	/// <summary>Moves the object there and steps a frame, so that triggers see it.</summary>
	protected static void MoveTo (GameObject go, Vector3 position)
	{
		go.transform.position = position;
		Host.Step();
	}

	protected static string Message (GameObject player)
	{
		return player.GetComponent<vp_SimpleHUD>().message;
	}
}
