/*
 * Counts Cuprastonite ores dropped into the trigger. After the third, it plays a smelting sound
 * and three seconds later spawns output at location. Each accepted ore is destroyed and announced
 * on the player's HUD, and the player is looked up by name one second after Start.
 */
using UnityEngine;

public class Smelter: MonoBehaviour {
	
	private int smeltedOres;
	
	public GameObject output;
	public GameObject location;
	private GameObject result;
	
	private bool doOnce;
	
	public AudioClip smeltingMetal;
	public AudioClip bottleDrop;
	
	private GameObject player;
	
	void Start () {
		smeltedOres = 0;
		doOnce = false;
		Invoke("SetPlayer", 1);
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// Tested with == and latched by doOnce, so a fourth ore never triggers a second result.
		if(smeltedOres == 3 && doOnce == false){
			doOnce = true;
			AudioSource.PlayClipAtPoint(smeltingMetal, this.transform.position,1.0f);
			
			Invoke("Result", 3);
		}
	}
	
	void OnTriggerEnter (Collider col){
		
		if(col.name == "Cuprastonite" && col.isTrigger == false){
			
			vp_SimpleHUD script = player.GetComponent<vp_SimpleHUD>();	
			script.PassOutsideMessage("Cuprastonite added!");
		Destroy(col.gameObject);
		smeltedOres++;			

		}
	}

	void SetPlayer (){
		player = GameObject.Find("AdvancedDemoPlayer(Clone)");
	}
	void Result(){
		AudioSource.PlayClipAtPoint(bottleDrop, this.transform.position,1.0f);
			vp_SimpleHUD script = player.GetComponent<vp_SimpleHUD>();	
			script.PassOutsideMessage("Smelter finished working!");
		result = Instantiate (output, location.transform.position, location.transform.rotation) as GameObject;
	}
	
}
