/*
 * On each player entry, destroys destroyThis if set, and four seconds later shows a hint and
 * shakes the HUD.
 */
using UnityEngine;

#pragma warning disable 168

public class TouchAndActivate : MonoBehaviour {

	public GameObject destroyThis;

	void Start () {
	
	}
	
	void Update () {
	

	}
	
	void OnTriggerEnter (Collider col){
	
	if (col.tag == "Player"){
		
		// There is no latch, so every entry schedules another message.
		Invoke("Message", 4);
		
		if(destroyThis != null){
			DestroyObject(destroyThis);
		}
		
		

		}
	}	
	
	void Message(){
		vp_SimpleHUD script = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();	
		script.PassOutsideMessage("Investigate the main hall!");
		
		script.Shake();
	}
}
