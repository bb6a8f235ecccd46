/*
 * Reads the shared startSpawnAI flag every frame from Update.
 */
using UnityEngine;

public class SpawnEnemiesBoss : MonoBehaviour {

	
	void Start () {
		
	}
	
	void Update () {
		if(StaticVariableManager.startSpawnAI == true){
			
		}
	}
}
