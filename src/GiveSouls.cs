/*
 * Soul pickup: a Player touch adds a random number of souls to StaticVariableManager.soulNumber,
 * shows the new total, plays a sound and destroys the pickup.
 */
using UnityEngine;

public class GiveSouls : MonoBehaviour {

	// Use this for initialization
	
	private GameObject player;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			
			// The integer overload of Random.Range excludes its maximum, so each pickup adds 2 to
			// 11.
			StaticVariableManager.soulNumber +=  Random.Range(2, 12);
			vp_SimpleHUD simHud = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
			simHud.PassOutsideMessage(StaticVariableManager.soulNumber + " total souls gathered!");
			PlaySounds soundToPlay = StaticVariableManager.player.GetComponent<PlaySounds>();
			soundToPlay.Souls_Pickup();
			
			Destroy(gameObject);
		}
		
	}
}
