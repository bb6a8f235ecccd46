using UnityEngine;

/// <summary>
/// Pickup that adds one to the shared mana upgrade count and then removes itself.
/// </summary>
public class Ch4_ManageManaUpgrades : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag=="Player"){
			StaticVariableManager.manaAugmentorCounter++;
			vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
			// For example, the third pickup shows "3/5 mana upgrades collected!".
			HUD.PassOutsideMessage(StaticVariableManager.manaAugmentorCounter+"/5 mana upgrades collected!");
			Destroy (this.gameObject);
		}
	}
}
