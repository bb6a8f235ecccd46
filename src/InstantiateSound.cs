/*
 * On the first Player touch, spawns soundToInstantiate at this position, then destroys both the
 * spawned object and this trigger destroyIn seconds later.
 */
using UnityEngine;

public class InstantiateSound : MonoBehaviour {

	// Use this for initialization
	
	private GameObject soundObj;
	public GameObject soundToInstantiate;
	public float destroyIn;
	
	private bool doOnce;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col){
		if(col.tag == "Player" && !doOnce) {
			
			// Set before spawning so that repeated touches during the delay cannot spawn extra
			// copies.
			doOnce = true;
			
			soundObj = Instantiate(soundToInstantiate, transform.position, Quaternion.identity) as GameObject;
			Invoke("StopTheSound", destroyIn);
			

		}
	}
	
	void StopTheSound ()
	{
		Debug.Log("Destroying");
		Destroy(soundObj);
		Destroy(gameObject);
	}
}
