/*
 * A one-time ghost scare. The player's first entry swaps the open door for the shut one and starts
 * SummonGhost, which enables two effects on FPSCamera, plays the ghost sounds, shows the ghost for
 * two seconds, flashes it again at location1, clears the effects, plays an optional voice line,
 * reopens the door and destroys this trigger.
 */
using UnityEngine;
using System.Collections;

public class ShutDoor : MonoBehaviour
{
	public GameObject doorOpened;
	public GameObject doorShut;
	
	public GameObject ghost;
	public GameObject location1;
	public GameObject location2;
	public GameObject location3;
	public GameObject location4;
	

	public GameObject touchAndDie;
	public AudioClip doorShutSound;
	public AudioClip ghostSound;
	public AudioClip line;
	public AudioClip ghostEncounter;
	public AudioClip ghostShortSound;
	public AudioClip heavyBreathing;
	
	public bool activated;
	

	// Use this for initialization
	void Start ()
	{
		doorOpened.SetActive(true);
		doorShut.SetActive(false);
		ghost.SetActive(false);
		activated = false;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter(Collider col){
		if(col.tag=="Player" && activated == false){
			doorOpened.SetActive(false);
			doorShut.SetActive(true);
			AudioSource.PlayClipAtPoint(doorShutSound, doorShut.transform.position, 0.8f);
			StartCoroutine(SummonGhost());
			// Keeps re-entry from restarting a sequence that runs 0.5+2+0.1+1.5+5+2 = 11.1
			// seconds.
			activated = true;
		}
	}
	
	IEnumerator SummonGhost(){
		yield return new WaitForSeconds(0.5f);
		// Looked up by name at run time, so the camera object must be called FPSCamera and carry
		// both effect components.
		GameObject targetCam = GameObject.Find("FPSCamera");
		PP_Amnesia scriptEffect1 = targetCam.GetComponent<PP_Amnesia>();
		scriptEffect1.enabled=true;
		PP_Wiggle scriptEffect2 = targetCam.GetComponent<PP_Wiggle>();
		scriptEffect2.enabled=true;
		AudioSource.PlayClipAtPoint(ghostEncounter, ghost.transform.position, 1f);
		AudioSource.PlayClipAtPoint(ghostShortSound, ghost.transform.position, 1f);
		AudioSource.PlayClipAtPoint(heavyBreathing, transform.position, 0.8f);
		ghost.SetActive(true);
		AudioSource.PlayClipAtPoint(ghostSound, ghost.transform.position, 1f);
		yield return new WaitForSeconds (2f);
		// Hiding the ghost, moving it, then showing it 0.1 s later makes it seem to jump to
		// location1 instead of sliding there.
		ghost.SetActive(false);
		ghost.transform.position = location1.transform.position;
		ghost.transform.rotation = location1.transform.rotation;
		yield return new WaitForSeconds(0.1f);
		ghost.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		ghost.SetActive(false);
		yield return new WaitForSeconds(5f);
		scriptEffect1.enabled = false;
		scriptEffect2.enabled = false;
		yield return new WaitForSeconds(2f);
		if(StaticVariableManager.canPlayVoiceover == 1){
				AudioSource.PlayClipAtPoint(line, transform.position, 0.7f);
			}
		doorOpened.SetActive(true);
		doorShut.SetActive(false);
        

        // Destroying this object also stops its coroutines, so this must stay the final step.
        Destroy(gameObject);
		
	}
}
