using UnityEngine;

/// <summary>
/// The key door's lock. GiveKey unlocks it and TouchAndPlaySpecialCondition reads it.
/// </summary>
public class RotateDoorKey : MonoBehaviour {

	public static bool unlocked;
}
