// Stand-in for NGUI's NGUITools: the helpers the game's scripts call (SetActive, soundVolume, RandomRange).
using UnityEngine;

static public class NGUITools
{
	/// <summary>
	/// Volume for the UI sounds; the mute button sets it to 0.
	/// </summary>
	static public float soundVolume = 1f;

	/// <summary>
	/// Activates or deactivates the object; its children follow it as with GameObject.SetActive.
	/// </summary>
	static public void SetActive (GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	/// <summary>
	/// Random integer from min to max, both ends included.
	/// </summary>
	static public int RandomRange (int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
