using UnityEngine;

/// <summary>
/// Spawns a single prefab at this object's pose on its first collision.
/// </summary>
public class TrapTriggerInstantiate : MonoBehaviour
{

	public GameObject prefabToInstantiate;
	/// <summary>
	/// Static, so it holds the most recent spawn from any instance.
	/// </summary>
	public static GameObject newTrapDetector;
	bool stop;
		// Use this for initialization
	void Start ()
	{
		stop = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnCollisionEnter (Collision col)
	{
		if (!stop) {
			newTrapDetector = (GameObject)Instantiate (prefabToInstantiate, transform.position, transform.rotation);
			stop = true;
		}
	}
}
