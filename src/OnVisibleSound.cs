using UnityEngine;

/// <summary>
/// Plays a sound the first time the renderer becomes visible after the player has entered the
/// trigger.
/// </summary>
public class OnVisibleSound : MonoBehaviour
{
	public AudioClip soundEffect;  
	bool doOnce;
	bool canDo;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if(col.tag=="Player"){
			// Stays true from then on, so the visibility check can happen long after entry.
			canDo = true;
		}
	}
	
	void OnBecameVisible ()
	{
		if(!doOnce && canDo){
			PlayClipAt(soundEffect, transform.position, 1f);  
			doOnce = true;
		}
	}
	
	/// <summary>
	/// Works like PlayClipAtPoint but returns the source, so the volume or clip can be changed
	/// later.
	/// </summary>
	AudioSource PlayClipAt (AudioClip clip, Vector3 pos, float volum) {
		var tempGO = new GameObject("TempAudio"); // create the temp object
		tempGO.transform.position = pos; // set its position
		var aSource = tempGO.AddComponent<AudioSource>(); // add an audio source
		aSource.clip = clip; // define the clip
		aSource.volume = volum;
		aSource.Play(); // start the sound
		// The temporary object lives for exactly the clip length; a null clip would throw here.
		Destroy(tempGO, clip.length); // destroy object after clip duration
		return aSource; // return the AudioSource reference
	}
}
