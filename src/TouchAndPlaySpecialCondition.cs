using UnityEngine;

/// <summary>
/// Trigger zone whose sound depends on whether RotateDoorKey has been unlocked; it stays in the
/// scene until the player enters after the unlock.
/// </summary>
public class TouchAndPlaySpecialCondition : MonoBehaviour
{
	
	public AudioClip specialEffectInitial; //sound effect if condition is not met yet
	public AudioClip specialEffectFinal; //sound effect if condition is met
	
	/// <summary>
	/// Limits the locked-door sound to one play per instance; the unlocked branch does not check
	/// it.
	/// </summary>
	bool goOnce;
	
	// Use this for initialization
	void Start ()
	{
		goOnce = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter (Collider col)
	{
		//door still locked: play the initial sound once
		if (col.tag == "Player" && RotateDoorKey.unlocked==false && goOnce == false) {
			// The clip named "Subsonic_Dark" is played at 0.4 volume, every other clip at full
			// volume.
			if (specialEffectInitial.name == "Subsonic_Dark")
				AudioSource.PlayClipAtPoint (specialEffectInitial, transform.position, 0.4f);
			else
				AudioSource.PlayClipAtPoint (specialEffectInitial, transform.position, 1f);
			
			goOnce = true;
		}
		
		//door unlocked: play the final sound and destroy itself
		if (col.tag == "Player" && RotateDoorKey.unlocked == true)
		{
			if (specialEffectFinal.name == "Subsonic_Dark")
				AudioSource.PlayClipAtPoint(specialEffectFinal, transform.position, 0.4f);
			else
				AudioSource.PlayClipAtPoint(specialEffectFinal, transform.position, 1f);
			
			// Removing the zone stops the final sound from playing on later entries.
			Destroy (this.gameObject);
		}
	}
}
