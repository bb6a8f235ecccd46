/*
 * Start removes this component when showEntry2 is already 1; otherwise a player entry posts the
 * journal notice with the 'J' hint, sets the flag and destroys the trigger object.
 */
using UnityEngine;

public class Trigger2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		if(HUDIndicatorManager.showEntry2 == 1)
		Destroy (this.gameObject.GetComponent<Trigger2>());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			
			GameObject Player=GameObject.Find("AdvancedDemoPlayer(Clone)");
			vp_SimpleHUD HUD = Player.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage("New journal entry! (press 'J')");
			HUDIndicatorManager.showEntry2 = 1;
			Destroy(this.gameObject);
		}
	}
}
