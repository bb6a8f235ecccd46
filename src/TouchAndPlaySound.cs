using UnityEngine;

/// <summary>
/// Plays a clip at this point when the player enters, then destroys itself.
/// </summary>
public class TouchAndPlaySound : MonoBehaviour
{
	
	public AudioClip specialEffect;
	public float volume;
	
	bool playOnce;
	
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
		//finally if you touch it, it gets destroyed. which is the most important thing
		if (col.tag == "Player") {
			// "Subsonic_Dark" is forced to 0.1 volume; other clips use the volume field.
			if(specialEffect.name == "Subsonic_Dark" && playOnce==false){
				playOnce = true;
				AudioSource.PlayClipAtPoint (specialEffect, transform.position, 0.1f);
			}
			else{
				AudioSource.PlayClipAtPoint (specialEffect, transform.position, volume);
			}
			
			Destroy (this.gameObject);
		}
	}
}
