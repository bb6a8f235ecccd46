/*
 * Soul shard pickup that follows the same steps as GiveMana, but adds 20 to maximum mana and calls
 * ExtraMana_SoulShard on the indicator manager before destroying itself.
 */
using UnityEngine;

public class GiveMana_SoulShard : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col){
		if (col.tag == "Player") {
     	// The only amount that differs from GiveMana, which adds 1.
     	HUDManaManager.maximumMana += 20;
		
		vp_SimpleHUD simHud = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
		simHud.PassOutsideMessage("Mana upgraded!");
		
		PlaySounds soundToPlay = StaticVariableManager.player.GetComponent<PlaySounds>();
		soundToPlay.Mana_Pickup();
		
		HUDIndicatorManager indicatorManager = StaticVariableManager.startManager.GetComponent<HUDIndicatorManager>();
		indicatorManager.ExtraMana_SoulShard();
		Destroy(gameObject);
		}
	}
}
