using UnityEngine;

/// <summary>
/// While the cursor ray hits a non-trigger collider within 3 units, F spawns the enemy for that
/// collider's tag or toggles the elevator.
/// </summary>
public class SpawnEnemies : MonoBehaviour {
    
    // PURPOSE: Needed variables for firing rays
    public Camera               CameraMain;
    
    // PURPOSE: Enemy prefabs to spawn into the world
    public GameObject           AIHorror;
    public GameObject           AIKasue;
    public GameObject           AISpirit;
    public GameObject           AIBlindSeer;
    public GameObject           AIHulks;
    
    // PURPOSE: Locations for the enemies to spawn into the world
    public GameObject           location1;
    public GameObject           location2;
    public GameObject           location3;
    public GameObject           location4;
    public GameObject           location5;
    
    // PURPOSE: Tempoary spawn holding gameobject
    private GameObject          enemyPrefab;
    
    // PURPOSE: Used to start the elevator process
    public static bool          elevatorGoingDown;
	
    // Initilize variables
	void Start () {
        // Get game objects
        location1 = GameObject.Find("HorrorSpawn");
        // Found by name in Start, replacing any inspector values. Tag-to-spawn mapping:
        // SpawnHorror HorrorSpawn, SpawnKrasue KasueSpawn, SpawnSpirit SpiritSpawn, SpawnSeer
        // BlindSpawn, SpawnHulk HulkSpawn.
        location2 = GameObject.Find("KasueSpawn");
        location3 = GameObject.Find("SpiritSpawn");
        location4 = GameObject.Find("BlindSpawn");
        location5 = GameObject.Find("HulkSpawn");

        // Elevators are turned off automatically
        elevatorGoingDown = false;
	}
	
	// Update is called once per frame
	void Update () {
        // LINE: Cast a ray from the mouse position to find the button being looked at
        RaycastHit hit;
        // No layer mask, so the nearest collider of any layer decides; anything in front of a
        // button blocks it. Every F press spawns one more enemy, with no cap.
        if (Physics.Raycast(CameraMain.ScreenPointToRay(Input.mousePosition), out hit, 3f))
        { 
            // Horror Trigger Button
            if (hit.transform.tag == "SpawnHorror" && !hit.transform.collider.isTrigger)
            {
                // LINE: Keyboard Input
                if (Input.GetKeyDown(KeyCode.F))
                {
                    // LINE 1: Instantiate object and show up in the world
                    enemyPrefab = Instantiate(AIHorror, location1.transform.position, location1.transform.rotation) as GameObject;
                }
            }
            // Kasue Trigger Button
            else if (hit.transform.tag == "SpawnKrasue" && !hit.transform.collider.isTrigger)
            {
                // LINE: Keyboard Input
                if (Input.GetKeyDown(KeyCode.F))
                {
                    // LINE 1: Instantiate object and show up in the world
                    enemyPrefab = Instantiate(AIKasue, location2.transform.position, location2.transform.rotation) as GameObject;
                }
            }
            // Spirit Trigger Button
            else if (hit.transform.tag == "SpawnSpirit" && !hit.transform.collider.isTrigger)
            {
                // LINE: Keyboard Input
                if (Input.GetKeyDown(KeyCode.F))
                {
                    // LINE 1: Instantiate object and show up in the world
                    enemyPrefab = Instantiate(AISpirit, location3.transform.position, location3.transform.rotation) as GameObject;
                }
            }
            // Seer Trigger Buttons
            else if (hit.transform.tag == "SpawnSeer" && !hit.transform.collider.isTrigger)
            {
                // LINE: Keyboard Input
                if (Input.GetKeyDown(KeyCode.F))
                {
                    // LINE 1: Instantiate object and show up in the world
                    enemyPrefab = Instantiate(AIBlindSeer, location4.transform.position, location4.transform.rotation) as GameObject;
                }
            }
            // Hulks Trigger Button
            else if (hit.transform.tag == "SpawnHulk" && !hit.transform.collider.isTrigger)
            {
                // LINE: Keyboard Input
                if (Input.GetKeyDown(KeyCode.F))
                {
                    // LINE 1: Instantiate object and show up in the world
                    enemyPrefab = Instantiate(AIHulks, location5.transform.position, location5.transform.rotation) as GameObject;
                }
            }
            else if (hit.transform.tag == "ElevatorControl" && !hit.transform.collider.isTrigger)
            {
                if (Input.GetKeyDown(KeyCode.F))
                {
                    // GetKeyDown fires once per press, so each press flips the direction exactly
                    // once.
                    elevatorGoingDown = !elevatorGoingDown;
                }
            }
        }
	}
}
