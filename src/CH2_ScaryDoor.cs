/*
 * When the player enters this trigger while Open_Last_Door.last_door_opened is still false, three
 * dust objects appear, a monster clip plays at the door, and the door removes itself three seconds
 * later.
 */
using UnityEngine;

public class CH2_ScaryDoor : MonoBehaviour {

	public AudioClip monster_behind_door;
	public GameObject dust1;
	public GameObject dust2;
	public GameObject dust3;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	void OnTriggerEnter(Collider col){ 

		if(col.tag=="Player" && !Open_Last_Door.last_door_opened){
			dust1.SetActive(true);
			dust2.SetActive(true);
			dust3.SetActive(true);
			AudioSource.PlayClipAtPoint(monster_behind_door, transform.position, 1f);
			Invoke("Destroy",3f);
			
		}
	}
	
	/// <summary>
	/// Called by name through Invoke; the one-argument call inside resolves to the inherited
	/// Object.Destroy rather than to this method.
	/// </summary>
	void Destroy(){
		Destroy(this.gameObject);
	}
}
