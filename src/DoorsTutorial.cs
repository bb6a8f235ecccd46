using UnityEngine;

public class DoorsTutorial : MonoBehaviour {
	
	private GameObject player;
	
	// Use this for initialization
	void Start ()
	{
		// The player is looked up two seconds after Start, or at once by an earlier touch.
		Invoke("SetPlayer", 2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			if (player == null)
				SetPlayer();
			vp_SimpleHUD other = player.GetComponent<vp_SimpleHUD>();
			other.PassOutsideMessage("Interact with objects using 'F'");
			Destroy(this.gameObject);
		}
	}
	
	void SetPlayer()
	{
		player = GameObject.Find("AdvancedDemoPlayer(Clone)");
	}
}
