/*
 * Starts a timed wave of spawned copies of a prefab once the player comes within availableDistance
 * of this object. It also sends anything that touches its trigger back to the starting point.
 * Update measures the distance each frame. The first time it drops below the limit, doOnce latches
 * and SpawningCanStart schedules every spawn at once.
 */
using UnityEngine;

#pragma warning disable 168

public class AIGhostsManager : MonoBehaviour {
	public GameObject prefabToInstantiate;
	public GameObject startingPoint;
	public GameObject finishPoint;
	public float availableDistance;
	private float Distance;
	public bool doOnce;

	void Start () {
	doOnce = false;
	}
	
	
	void Update () {
	
	  if(StaticVariableManager.player != null){
			
		Distance = Vector3.Distance(StaticVariableManager.player.transform.position, this.transform.position);
		
		
		
		if(Distance < availableDistance){
			if(doOnce == false){
				doOnce = true;
				SpawningCanStart();
			}
		}
	}
		
		
		
		
		
	}
	
	
	
	/// <summary>
	/// Moves whatever collider enters, not only the player, to startingPoint.
	/// </summary>
	void OnTriggerEnter (Collider col){
		col.gameObject.transform.position = startingPoint.transform.position;
		}
		
	void Spawn1 (){
	Instantiate (prefabToInstantiate, startingPoint.transform.position, startingPoint.transform.rotation);
	}
	
	public void SpawningCanStart(){
		// Nineteen delayed calls, from 0.5 to 30 seconds after the trigger, all spawning at
		// startingPoint.
		Invoke("Spawn1", 0.5f);
		Invoke("Spawn1", 1f);
		Invoke("Spawn1", 1.6f);
		Invoke("Spawn1", 2.2f);
		Invoke("Spawn1", 2.9f);
		Invoke("Spawn1", 3.6f);
		Invoke("Spawn1", 4.5f);
		Invoke("Spawn1", 5.6f);
		Invoke("Spawn1", 6.7f);
		Invoke("Spawn1", 7.8f);
		Invoke("Spawn1", 15);
		Invoke("Spawn1", 16);
		Invoke("Spawn1", 20);
		Invoke("Spawn1", 21);
		Invoke("Spawn1", 23);
		Invoke("Spawn1", 25);
		Invoke("Spawn1", 26);
		Invoke("Spawn1", 28.5f);
		Invoke("Spawn1", 30);
	}
	

}
