/*
 * Voice lines and ambient clips all go through this object's AudioSource. Play_Line and
 * Play_Respawn schedule a chance-based line one second later; it is skipped while the source is
 * still playing or when voiceover is off, and currentlyPlaying stays raised for two seconds after
 * a line starts. Touching an EnviromentalSound trigger plays a quiet subsonic clip and, unless
 * playEnvironment is set, a random clip from the list chosen by the trigger's name, blocking
 * further environment clips for 38 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayCoolLine : MonoBehaviour
{
	public AudioClip subsonicSound;
	public List<AudioClip> coolSounds;
	public List<AudioClip> coolRespawnSounds;
	public List<AudioClip> coolEnvironmentSounds1;
	public List<AudioClip> coolEnvironmentSounds2;
	public List<AudioClip> coolEnvironmentSounds3;
	
	public AudioClip axeQuestionSound;
	
	/// <summary>
	/// Static, so every PlayCoolLine instance shares these flags, and Start on any instance resets
	/// both.
	/// </summary>
	public static bool currentlyPlaying; //this is here to prevent the  sound from always playing
	public static bool playEnvironment;
	
	public delegate void AudioCallback ();
	
	// Use this for initialization
	void Start ()
	{
		currentlyPlaying = false;
		playEnvironment = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	
	public void Play_Line(){
		Invoke ("Play", 1f);
	}
	
	public void Play_Respawn(){
		Invoke ("PlayRespawn", 1f);
	}
	
	void Play(){
		// Float Random.Range includes both ends, so landing in [1,3] out of [1,10] gives about a 2
		// in 9 chance of a line.
		float randomNum = Random.Range(1f,10f);
		if(audio.isPlaying)return;
		if(1f<=randomNum && randomNum <=3f && StaticVariableManager.canPlayVoiceover==1){
			if(CheckForAGun.axeIsActive){
				audio.clip = axeQuestionSound;
				audio.Play();
			}
			else{
				// Integer Random.Range excludes the maximum, so the index always falls within 0 to
				// Count-1.
				audio.clip=coolSounds[Random.Range(0,coolSounds.Count)];
				audio.Play();
			}
			currentlyPlaying = true;
			Invoke("ReactivateSounds",2f);
		}
	}
	
	void PlayRespawn(){
		float randomNum = Random.Range(1f,10f);
		if(audio.isPlaying)return;
		// Respawn lines use [1,5], about a 4 in 9 chance.
		if(1f<=randomNum && randomNum <=5f && StaticVariableManager.canPlayVoiceover==1){
			audio.clip = coolRespawnSounds[Random.Range (0,coolRespawnSounds.Count)];
			audio.Play();
				currentlyPlaying = true;
			Invoke ("ReactivateSounds", 2f);
		}
	}
	
	void ReactivateSounds ()
	{
		currentlyPlaying = false;
	}
	
	void EnvironmentSoundStop ()
	{
		playEnvironment = false;
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "EnviromentalSound") {
			AudioSource.PlayClipAtPoint(subsonicSound, transform.position, 0.1f);

			if(playEnvironment==false)
			{
				if(col.name == "TouchSoundSource_Env1"){
					audio.clip = coolEnvironmentSounds1[Random.Range(0,coolEnvironmentSounds1.Count)];
					audio.volume = 1f;
					audio.Play();
					playEnvironment = true;
					Invoke ("EnvironmentSoundStop", 38f);
				}
				else if(col.name == "TouchSoundSource_Env2"){
					audio.clip = coolEnvironmentSounds2[Random.Range(0,coolEnvironmentSounds2.Count)];
					audio.volume = 1f;
					audio.Play();
					playEnvironment = true;
					Invoke ("EnvironmentSoundStop", 38f);
				}
				else if(col.name == "TouchSoundSource_Env3"){
					audio.clip = coolEnvironmentSounds3[Random.Range(0,coolEnvironmentSounds3.Count)];
					audio.volume = 1f;
					audio.Play();
					playEnvironment = true;
					Invoke ("EnvironmentSoundStop", 38f);
				}
			}
		}
	}
}
