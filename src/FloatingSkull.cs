using UnityEngine;

public class FloatingSkull : MonoBehaviour {
    // PURPOSE: To create a better FX for the player so that it isn't so still
    private float randomInterval;
    /// <summary>
    /// Each skull draws its own frequency between 1 and 2 once in Start, so skulls bob out of step.
    /// </summary>
    private float frequencyMin = 1f;
    private float frequencyMax = 2f;
    /// <summary>
    /// Each frame adds cos(time × frequency) × 0.01 to y, which moves it at most 0.01 units per
    /// frame.
    /// </summary>
    private float magnitude = 0.01f;

    // Use this for initialization
	void Start () {
        // INFLUENCE: Give variance
        randomInterval = Random.Range(frequencyMin, frequencyMax);
        transform.position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // LINE: 1 Game Object y oscillation
        transform.position = new Vector3(transform.position.x, transform.position.y + Mathf.Cos(Time.time * randomInterval) * magnitude, transform.position.z);
	}
}
