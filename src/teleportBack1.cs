/*
 * Moves the object named AdvancedDemoPlayer(Clone) to target's position and rotation whenever a
 * collider tagged Player enters; the moved object is found by name, not taken from the collider.
 */
using UnityEngine;

public class teleportBack1 : MonoBehaviour
{
    public GameObject target;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            GameObject player = GameObject.Find("AdvancedDemoPlayer(Clone)");
            player.transform.position = this.target.transform.position;
            player.transform.rotation = this.target.transform.rotation;
        }
    }
}
