/*
 * Mana pickup: when an object tagged Player enters the trigger, it raises
 * HUDManaManager.maximumMana by 1, shows a HUD message, plays a sound and notifies the
 * HUDIndicatorManager. It then destroys itself so it pays out once.
 */
using UnityEngine;

public class GiveMana : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Needs StaticVariableManager.player and startManager to be set before any touch happens.
	/// </summary>
	void OnTriggerEnter (Collider col){
		if (col.tag == "Player") {
     	HUDManaManager.maximumMana += 1;
		
		vp_SimpleHUD simHud = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
		simHud.PassOutsideMessage("Mana upgraded!");
		
		PlaySounds soundToPlay = StaticVariableManager.player.GetComponent<PlaySounds>();
		soundToPlay.Mana_Pickup();
		
		HUDIndicatorManager indicatorManager = StaticVariableManager.startManager.GetComponent<HUDIndicatorManager>();
		indicatorManager.ExtraMana();
		Destroy(gameObject);
		}
	}
}
