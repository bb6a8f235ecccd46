/*
 * Posts a journal notice on the first player entry through StaticVariableManager.player's HUD,
 * sets showEntry15, logs it and removes this component; Start removes it up front when the flag is
 * already set.
 */
using UnityEngine;

public class Trigger15 : MonoBehaviour
{
	
	bool onlyonce;
		
	
	// Use this for initialization
	void Start ()
	{
		onlyonce = false;
		
		if (HUDIndicatorManager.showEntry15 == 1)
						Destroy (this.gameObject.GetComponent<Trigger15>());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player" && onlyonce == false) {
			onlyonce = true;
			
			vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD> ();
			HUD.PassOutsideMessage ("New journal entry!");
			HUDIndicatorManager.showEntry15 = 1;
			
			Debug.Log("Journal 15");
			
			Destroy(this.gameObject.GetComponent<Trigger15>());
		}
	}
}
