using UnityEngine;

/// <summary>
/// Records this trigger's position index as the respawn point the first time the player touches it.
/// </summary>
public class ResurectTouch : MonoBehaviour {

    public int position;
    /// <summary>
    /// Once set it is never cleared, so touching this trigger again does nothing.
    /// </summary>
    private bool onlyOnce;
    // Use this for initialization
    void Start () {

        // This makes it so we won't destroy the object in play too quickly
        onlyOnce = false;
    }

    // Update is called once per frame
    void Update () {

    }

    // PURPOSE: Save the respawn position when the player first touches this trigger.
    // NOTE: OnTriggerEnter collides since the player has a characterController
    void OnTriggerEnter(Collider col)
    {
        // Renew everything
        if (col.tag == "Player" && !onlyOnce)
        {
            // Change bool to true so only now one object can collide and go through this process
            onlyOnce = true;

            // This statement is to save a position in the game
            StartGame.resurectPosition = position;

            // Show it works!
            Debug.Log("position saved is:" + StartGame.resurectPosition);
        }
    }
}
