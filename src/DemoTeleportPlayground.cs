using UnityEngine;

/// <summary>
/// Looks the player up by the name "AdvancedDemoPlayer(Clone)", so only that instance is moved. It
/// takes the target's position and rotation.
/// </summary>
public class DemoTeleportPlayground : MonoBehaviour {
    // PURPOSE: To change the spaw point position out of level hands
    public GameObject target;

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	

	}

    // PURPOSE: On level enter do several commands and returns to revize the level
    void OnTriggerEnter(Collider col)
    {
        // Check to see if tag matches the player tag
        if (col.tag == "Player")
        {
            // Find the model inside the prefab which all the gui references are dependent upon
            GameObject newDemoPlayer = GameObject.Find("AdvancedDemoPlayer(Clone)");
            
            // Set the prefab out of the level since it uses characterControl to work
            newDemoPlayer.transform.position = target.transform.position;
            
            // Match the rotation of the target
            newDemoPlayer.transform.rotation = target.transform.rotation;
        }
    }
}
