using UnityEngine;

/// <summary>
/// Shows the soul shard once all five mana upgrades have been collected.
/// </summary>
public class Ch4_ManageSoulShard : MonoBehaviour {
	
	public GameObject soulShard;
	
	// Use this for initialization
	void Start () {
	
		soulShard.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Only an exact count of 5 turns it on.
		if(StaticVariableManager.manaAugmentorCounter == 5 && soulShard != null){
			
			soulShard.SetActive(true);
		}
	}
}
