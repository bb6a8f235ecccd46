using UnityEngine;

public class GiveKey : MonoBehaviour {

	// Use this for initialization
		private GameObject player;
	
	void Start () {
	// Delayed one second so the player object has time to spawn before it is looked up.
	Invoke("SetPlayer", 1);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void SetPlayer(){
		player = GameObject.Find("AdvancedDemoPlayer(Clone)");
	}
	
	/// <summary>
	/// A touch within the first second looks the player up at once.
	/// </summary>
	void OnTriggerEnter (Collider col){
if(col.tag == "Player") {
		if(player == null)
		SetPlayer();

		vp_SimpleHUD simHud = player.GetComponent<vp_SimpleHUD>();
		simHud.PassOutsideMessage("Key obtained!");
		
		PlaySounds soundToPlay = player.GetComponent<PlaySounds>();
		soundToPlay.Key_Pickup();
		
		// The unlock flag is static, so it holds across every door reading it until reset.
		RotateDoorKey.unlocked = true;
		Destroy(gameObject);
	}
	}
}
