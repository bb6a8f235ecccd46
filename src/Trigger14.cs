/*
 * Removes itself in Start when showEntry14 is already 1; otherwise the first player entry posts a
 * journal notice, sets the flag and removes only this component, leaving the object and its
 * collider in place.
 */
using UnityEngine;

public class Trigger14 : MonoBehaviour
{
	
	bool onlyonce;
		
	
	// Use this for initialization
	void Start ()
	{
		onlyonce = false;

		if (HUDIndicatorManager.showEntry14 == 1)
				Destroy (this.gameObject.GetComponent<Trigger14>());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player" && onlyonce == false) {
			onlyonce = true;
			GameObject Player = GameObject.Find ("AdvancedDemoPlayer(Clone)");
			vp_SimpleHUD HUD = Player.GetComponent<vp_SimpleHUD> ();
			HUD.PassOutsideMessage ("New journal entry!");
			HUDIndicatorManager.showEntry14 = 1;
			Destroy (this.gameObject.GetComponent<Trigger14>());
		}
	}
}
