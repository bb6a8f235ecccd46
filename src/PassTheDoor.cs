using UnityEngine;

public class PassTheDoor : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col){
		if (col.tag == "Player"){
			
			// The player is looked up by its runtime clone name, so the object must still carry
			// exactly that name.
			GameObject player = GameObject.Find("AdvancedDemoPlayer(Clone)");
			// Position and rotation are both copied, so the player faces the way the target faces.
			player.transform.position = target.transform.position;
			 player.transform.rotation = target.transform.rotation;

		}
	}
}
