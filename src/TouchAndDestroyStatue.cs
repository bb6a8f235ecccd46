/*
 * On player entry, spawns a particle effect at the target's pose and plays a sound here. It then
 * destroys the target and this trigger object.
 */
using UnityEngine;

public class TouchAndDestroyStatue : MonoBehaviour {
	
	public GameObject destroyObject;
	
	public GameObject ParticlePrefab;
	private GameObject instantiated;
	
	public AudioClip dissapear;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	void Update () {
		
		
	}
	
	void OnTriggerEnter (Collider col){
		
		if(col.tag == "Player"){
			
			if(destroyObject != null){
	
			instantiated = Instantiate (ParticlePrefab, destroyObject.transform.position, destroyObject.transform.rotation) as GameObject;
			}
			
			AudioSource.PlayClipAtPoint(dissapear, this.transform.position);
			DestroyObject(destroyObject);
			// Destroying itself makes the effect a one-time event.
			DestroyObject(this.gameObject);
			
		}
	}
}
