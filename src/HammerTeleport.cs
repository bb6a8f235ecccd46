using UnityEngine;

/// <summary>
/// Coffin teleporter. There is no once-only guard, so every Player entry moves the player, replays
/// both sounds and shakes the camera again. The show and hide calls give the same result on
/// repeats.
/// </summary>
public class HammerTeleport : MonoBehaviour
{
    // The location to teleport the Game Object when it collides inside the trigger box
    public GameObject target;
    // Both covers for hivding and showing
    public GameObject coffinCoverOn;
    /// <summary>
    /// Start hides only this cover. The initial state of coffinCoverOn comes from the scene.
    /// </summary>
    public GameObject coffinCoverOff;
    public GameObject warhammer;
    public GameObject body;

    // Custom sounds
    public AudioClip teleport;
    public AudioClip teleportTheme;

    // Use this for initialization
    void Start()
    {
        // Hide without destroying. Turn it off when the game starts
        coffinCoverOff.SetActive(false);

        // Hide without destroying. Turn it off when the game starts
        warhammer.SetActive(false);
        // Hide without destroying. Turn it off when the game starts
        body.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /**
     * Check if the player collides inside the trigger box.
     * 
     * @param col
     * Once if the signal goes through when it goes inside, then the condition is triggered.
     */
    void OnTriggerEnter(Collider col)
    {
        // If the collider is tag called as Player
        if (col.tag == "Player")
        {
            // Both clips sound at the coffin's position, not the target. The player hears them
            // from the spot they just left.
            AudioSource.PlayClipAtPoint(teleport, transform.position, 0.8f);
            AudioSource.PlayClipAtPoint(teleportTheme, transform.position, 0.7f);

            // Change the position to desired object position
            col.gameObject.transform.position = target.transform.position;
            // Change the rotation to desired object rotation
            col.gameObject.transform.rotation = target.transform.rotation;

            // Cover off is shown to the user
            coffinCoverOff.SetActive(true);

            // Show warhammer
            warhammer.SetActive(true);

            // Show the body statue
            body.SetActive(true);

            // Cover is hidden to the user
            coffinCoverOn.SetActive(false);

            // Player's camera imitates shaking when the sequnece is triggered.
            vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
            // Invokes the function for shaking camera. 
            HUD.Shake();
        }
    }
}
