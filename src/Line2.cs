using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a single voiceover line when the player enters, then removes itself.
/// </summary>
public class Line2 : MonoBehaviour {

	public AudioClip line;

	int playThis;
	
	// Use this for initialization
	void Start () {
		playThis = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider coll){ 								 //sets triggers
		// playThis becomes 0 on the first entry, so entering again during the three-second wait
		// does not start a second coroutine.
		if(coll.tag=="Player" && playThis==1)							 //check we hit a player and respaw dosnt play again
			StartCoroutine(Activate());
	}
	
	IEnumerator Activate(){
		
		// Voiceover only plays when the shared setting is 1; the trigger is used up either way.
		if(StaticVariableManager.canPlayVoiceover == 1){
			AudioSource.PlayClipAtPoint(line, transform.position, .7f);			//play sfx
		}
		playThis = 0;
		yield return new WaitForSeconds(3.0f);						//wait 3 seconds
		
		Destroy(gameObject);
	}
}
