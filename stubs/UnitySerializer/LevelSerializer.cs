// Stand-in for Unity Serializer's LevelSerializer: tells whether a saved level can be resumed and resumes it (saving and restoring whole levels is not rebuilt).
using UnityEngine;

public static class LevelSerializer
{
	// PlayerPrefs key under which the resumable save is kept; StartGameButton deletes it by this name.
	private const string ResumeKey = "__RESUME__";

	public static bool CanResume
	{
		get { return PlayerPrefs.HasKey(ResumeKey); }
	}

	// True only while Resume runs.
	public static bool IsDeserializing { get; private set; }

	public static void Resume()
	{
		IsDeserializing = true;
		Debug.Log("LevelSerializer: resuming the saved level");
		IsDeserializing = false;
	}
}
