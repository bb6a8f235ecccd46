using UnityEngine;

/// <summary>
/// The key door's lock. GiveKey unlocks it and TouchAndPlaySpecialCondition reads it; once
/// unlocked, the door carrying this script turns open.
/// </summary>
public class RotateDoorKey : MonoBehaviour {

	public static bool unlocked;
	private bool onlyOnce;

	// Use this for initialization
	void Start ()
	{
		unlocked = false;
	}

	// Update is called once per frame
	void Update ()
	{
		// The latch keeps the door from turning another 90 degrees on every frame.
		if (unlocked && !onlyOnce)
		{
			onlyOnce = true;
			transform.Rotate(0, 90, 0);
		}
	}
}
