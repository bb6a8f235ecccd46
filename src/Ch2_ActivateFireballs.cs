using UnityEngine;
using ParticlePlayground;

/// <summary>
/// Scripted reveal driven by StaticVariableManager.bodyParts. At 2 or more pieces it lights both
/// fireballs, removes the wall, shakes the camera and posts a message two seconds later. At exactly
/// 1 piece it plays the pickup sound once.
/// </summary>
public class Ch2_ActivateFireballs : MonoBehaviour
{
    // Fireball game objects
    public GameObject fireball1;
    public GameObject fireball2;

    // Wall to coverup Head
    public GameObject wall;

    // Particle emitters for each of the fire particles
    private PlaygroundParticlesC particle1;
    private PlaygroundParticlesC particle2;

    // Red and blue lights for the fireball particles
    public GameObject light1;
    public GameObject light2;

    // Custom sounds
    public AudioClip pickupSound;

    // Conditions used to check if it was triggered once or not
    private bool noNeed;
    /// <summary>
    /// Latches after the live two-piece activation so it runs on only one frame. It is never reset.
    /// </summary>
    private bool onlyOnce;
    /// <summary>
    /// Latches the one-piece sound. It is never reset, so the sound plays at most once per
    /// component instance.
    /// </summary>
    private bool onlyOnceFirstPiece;

    // A vp_FPPlayerEventHandler component attached to this game object, which can access all player events
    private vp_FPPlayerEventHandler m_Player;
    
    /**
     * Gets the vp_FPPlayerEventHandler component of this game object.
     */
    void Awake()
    {
        // Gets component
        m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
    }

    /**
    * Registers this component with the player's event handler once it gets enabled.
    */
    protected virtual void OnEnable()
    {
        // Check if the player game object is a not null value
        if (m_Player != null)
        {
            // Register with the player's event handler
            m_Player.Register(this);
        }
    }
    /**
    * Unregisters this component from the player's event handler once it gets disabled.
    */
    protected virtual void OnDisable()
    {
        // Check if the player game object is a not null value
        if (m_Player != null)
        {
            // Unregister from the player's event handler
            m_Player.Unregister(this);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Declaring boolean fields with default values
        onlyOnce = false;
        onlyOnceFirstPiece = false;

        // If Fireball1 object is not null
        if (fireball1 != null)
        {
            // Get the Emitter
            particle1 = fireball1.gameObject.GetComponent<PlaygroundParticlesC>();
            // Turn off Emitter
            particle1.emit = false;
            // Turn off the Light
            light1.SetActive(false);
            // Turn off the manager in which deals with the particle manager
            ManageTheParticles mgr = fireball1.gameObject.GetComponent<ManageTheParticles>();
            // Stays disabled until the two-piece activation turns it back on.
            mgr.enabled = false;
        }
        // If Fireball2 object is not null
        if (fireball2 != null)
        {
            // Get the Emitter
            particle2 = fireball2.gameObject.GetComponent<PlaygroundParticlesC>();
            // Turn off Emitter
            particle2.emit = false;
            // Turn off the Light
            light2.SetActive(false);
            // Turn off the manager in which deals with the particle manager
            ManageTheParticles mgr = fireball2.gameObject.GetComponent<ManageTheParticles>();
            mgr.enabled = false;
        }
        // Set wall to active at first. Player needs to find 2 body parts
        wall.SetActive(true);
        // If at least 2 body parts have already been found
        if (StaticVariableManager.bodyParts>=2)
        {
            // Turn on Emitter. Hence, it means "2" of body parts have been found
            particle1.emit = true;
            // This path mirrors the activation in Update but skips the camera shake and the
            // delayed message. A player who already had two pieces here sees the fireballs lit
            // with no announcement.
            particle2.emit = true;
            // Turn on Light. Hence, it means "2" of body parts have been found
            light1.SetActive(true);
            light2.SetActive(true);
            // Turn off blocking wall
            wall.SetActive(false);
            // Turn on the manager in which deals with the particle manager
            ManageTheParticles mgr = fireball1.gameObject.GetComponent<ManageTheParticles>();
            mgr.enabled = true;
            // Get the "ManageTheParticles" component of fireball2
            ManageTheParticles mgr2 = fireball2.gameObject.GetComponent<ManageTheParticles>();
            // Turn on the manager in which deals with the particle manager
            mgr2.enabled = true;
            // No need to run the activation in Update since Game Objects are already shown.
            noNeed = true;
        }
        else
        {
            // False leaves the activation to Update, which adds the shake and the message once the
            // count reaches 2.
            noNeed = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // When "Fireball1" and "Fireball2" are found, the body parts value is "2". Trigger the next condition.
        if (StaticVariableManager.bodyParts >= 2 && !onlyOnce && !noNeed)
        {
            // Set only once value into true
            onlyOnce = true;
            // Turn on Emitter. Hence, it means "2" of body parts have been found
            particle1.emit = true;
            particle2.emit = true;
            // Turn on Light. Hence, it means "2" of body parts have been found
            light1.SetActive(true);
            light2.SetActive(true);
            // Invoke the function to notity the message saying that the fireball has gone awake. 
            Invoke("FireballsActivated", 2f);
            // Turn off the blocking wall
            wall.SetActive(false);
            // Turn on the manager in which deals with the particle manager
            ManageTheParticles mgr = fireball1.gameObject.GetComponent<ManageTheParticles>();
            // The same lookup as in Start. Both managers must be re-enabled, or the disabled state
            // set in Start stays.
            mgr.enabled = true;
            // Get the "ManageTheParticles" component of fireball2
            ManageTheParticles mgr2 = fireball2.gameObject.GetComponent<ManageTheParticles>();
            // Turn on the manager in which deals with the particle manager
            mgr2.enabled = true;
            //Imitation of camera shakes
            vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
            // The shake happens only on this live transition, never on the already-collected path
            // in Start.
            HUD.Shake();
        }

        // Requires the count to equal exactly 1. If the count is already past 1 when this runs,
        // the pickup sound is never played.
        if (StaticVariableManager.bodyParts==1 && !onlyOnceFirstPiece)
        {
            onlyOnceFirstPiece = true;
            // PlayClipAtPoint creates its own temporary source at this object's position, at
            // volume 0.8.
            AudioSource.PlayClipAtPoint(pickupSound, transform.position, 0.8f);
        }
    }
    /**
    * Shows a message to the player that the fireballs have been activated.
    */
    private void FireballsActivated()
    {
        // Get the simple HUD component of the player object
        vp_SimpleHUD target = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
        // Pass text into text field which serves to display output
        target.PassOutsideMessage("Something happened in the main hall!"); 
    }
}
