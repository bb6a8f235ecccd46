using UnityEngine;

/// <summary>
/// SpawnAmmo runs at start and then every 30 s, but it spawns only while canSpawn is true.
/// </summary>
public class AmmoSpawner : MonoBehaviour {
    public static bool canSpawn;
    private GameObject ammoInstant;
    public GameObject ammo;
    public GameObject targetLocation;
	// Use this for initialization
	void Start () 
    {
        // Set data
        canSpawn = true;

        // Custom method that introduces another method back to this script
        InvokeRepeating("SpawnAmmo", 0f, 30.0f);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    // Method paired with invoke in the start function
    private void SpawnAmmo()
    {
        // Cleared after each spawn and never set back in this script, so a later tick spawns only
        // after canSpawn is set true elsewhere.
        if (canSpawn)
        {
            // Once spawning occurs boolean is set at false to prevent this "spawning glitch"
            canSpawn = false;

            // Spawn the complete gameObject which is ammo into the world
            ammoInstant = Instantiate(ammo, targetLocation.transform.position, targetLocation.transform.rotation) as GameObject;
        }
    }
}
