using UnityEngine;

/// <summary>
/// Ending trigger. A Player entering with exactly 5 body parts reveals fullBody and the ghost,
/// raises the wall, hides the moon and turns the ambient light black. It then shakes the camera and
/// plays the thank-you clip. After 5 seconds it opens the loading screen through the object named
/// "LoadingScreen". Entering with any other count does nothing, and the trigger stays armed.
/// </summary>
public class Full_Body : MonoBehaviour
{
    // The game object to activate when the body is complete
    public GameObject fullBody;
    /// <summary>
    /// Only ever hidden here. Nothing in this class shows it again.
    /// </summary>
    public GameObject moon;
    public GameObject ghost;
    /// <summary>
    /// Inactive from Start. It is shown only when the ending fires, placing it between the player
    /// and the ghost.
    /// </summary>
    public GameObject wall;

    // Custom sounds
    public AudioClip thankYou;

    // Boolean at first which plays only once
    private bool onlyOnce;

    // Use this for initialization
    void Start()
    {
        // When a game objects first starts set the full Body object to false until all collectables are found.
        fullBody.SetActive(false);
        // When the game objects first starts set the ghost to false until the player finds all the bodyParts
        ghost.SetActive(false);
        // The wall stays hidden until the sequence is triggered
        wall.SetActive(false);
        // Set the onlyOnce to false, since it has not yet been triggered
        onlyOnce = false;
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
        // Check if the collider is a player
        // When we got five parts of bodyParts and once the boolean called onlyOnce is false, then continue the block statement.
        // The purpose of onlyOnce boolean field is to play once.
        if (col.tag == "Player" && StaticVariableManager.bodyParts == 5 && !onlyOnce)
        {
            // boolean field onlyOnce to true so that it plays only once.
            onlyOnce = true;
            // Done Collecting bodyParts - Activate fullBody so that the next scene can be triggered when the player picks fullBody
            fullBody.SetActive(true);
            // Disable Moon on the top of the sky when the scene is activated
            moon.SetActive(false);
            // Turn the ambient light to black
            RenderSettings.ambientLight = Color.black;

            // Player's camera imitates shaking when the sequnece is triggered.
            vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
            // Invokes the function for shaking camera. 
            HUD.Shake();

            // Turn on ghost game object
            ghost.SetActive(true);
            // Turn on the wall string behind the fullbody intercepts the player to ghost and player from interraction
            wall.SetActive(true);

            // Play Thank You Sound Effect
            AudioSource.PlayClipAtPoint(thankYou, transform.position, 1.0f);
            // Invokes the function that activates the loading screen
            Invoke("FadeToBlack", 5);
        }
    }

    /**
     * Once all of the statements are completed, the loading screen is activated.
     * This function is used to play ending sequence.
     */
    void FadeToBlack()
    {
        // Find the loading screen object
        GameObject LScreen = GameObject.Find("LoadingScreen");
        // Get the loading screen component
        LoadingScreen ls = LScreen.gameObject.GetComponent<LoadingScreen>();

        // Invokes the loading screen.
        ls.ActivateLoadingScreen();
    }
}
