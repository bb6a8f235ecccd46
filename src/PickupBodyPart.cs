/*
 * On player contact, raises the shared StaticVariableManager.bodyParts count, shows it out of 5 on
 * the player's HUD, plays the gore pickup sound through PlaySounds, then destroys the pickup.
 */
using UnityEngine;

public class PickupBodyPart : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag=="Player"){
			StaticVariableManager.bodyParts++;
			vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage(StaticVariableManager.bodyParts+"/5 body parts collected!");
			
			PlaySounds soundToPlay = StaticVariableManager.player.GetComponent<PlaySounds>();
			soundToPlay.Gore_Pickup();
			
			Destroy (this.gameObject);
		}
	}
}
