/*
 * The first player entry posts a journal notice and sets showEntry11; the trigger stays in place,
 * and onlyonce blocks repeats until a reloaded instance's Start removes the component.
 */
using UnityEngine;

public class Trigger11 : MonoBehaviour {
	
	bool onlyonce;

	// Use this for initialization
	void Start () {
	
		onlyonce = false;

		if(HUDIndicatorManager.showEntry11 == 1)
		Destroy (this.gameObject.GetComponent<Trigger11>());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player" && onlyonce==false) {
			onlyonce=true;
			GameObject Player=GameObject.Find("AdvancedDemoPlayer(Clone)");
			vp_SimpleHUD HUD = Player.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage("New journal entry!");
			HUDIndicatorManager.showEntry11 = 1;
		}
	}
}
