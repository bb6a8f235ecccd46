using UnityEngine;

/// <summary>
/// Trap weapon (ID 3). Left click places or removes a trap blueprint. Holding right click paints
/// decals on Obstacle-layer surfaces and loops a beam sound.
/// </summary>
public class ConstructTrap : MonoBehaviour {
    // PURPOSE: Getting the screen instantiate logic to be estalished
    public static bool trapLayer;
    /// <summary>
    /// 1 means no trap is placed and 0 means one is. Reset to 1 in Awake.
    /// </summary>
    public static int counterTrap = 1;
    private int LayerGround;
    private Vector3 mouseWorldPos;
    public GameObject prefabToInstantiate;
    public GameObject paintDecal;
    private bool stop;
    /// <summary>
    /// Awake inverts both masks, so each raycast uses every layer except the ones set here. Set the
    /// masks in positive form; an already-inverted value would flip back.
    /// </summary>
    public LayerMask mask = 0x8000000;
    public LayerMask maskPaint = 0x8000000;
    public static bool playBeamSound;
    public GameObject particle;
    public Camera CameraMain;
    private GameObject damagePrefab;
    private GameObject paintPrefab;
    public AudioClip startLaser;
    public AudioClip beamLaser;
    public Texture GrabStateCrosshair;
    public static int itsaTrap;
    private float timer;
    private float counter;
    private float timerBeamSound;
    private float counterBeamSound;
    private vp_FPPlayerEventHandler m_Player;

    // Use this for initialization
    void Awake () 
    {
        // Initilize non weapon variables
        counterTrap = 1;
        stop = false;
        mask = ~mask;
        maskPaint = ~maskPaint;

        m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
        itsaTrap = 0;

        // NameToLayer returns -1 when no "Obstacle" layer exists. No hit then matches, so painting
        // never happens.
        LayerGround = LayerMask.NameToLayer("Obstacle");

        // At least 0.05 s between paint decals, so at most about 20 per second. The beam clip
        // repeats at most once per 1.0 s.
        timer = 0.05f;
        timerBeamSound = 1.0f;

        counter = 0f;
        counterBeamSound = 0f;
    }
    protected virtual void OnEnable()
    {
        if (m_Player != null)
            m_Player.Register(this);
        
    }
    protected virtual void OnDisable()
    {
        if (m_Player != null)
            m_Player.Unregister(this);
    }
    // Update is called once per frame
    public void Update() 
    {
        // PURPOSE: On the left-mouse click make new instantiation possible
        if (Input.GetMouseButtonDown(0) && trapLayer)
        {
            // PURPOSE: If counter is set to zero and a construct is set down
            // then remove it.
            if (counterTrap == 0 && !stop && HUDManaManager.currentMana >= 15) {
                
                // Invoke methods
                Invoke( "TrapRemove", 0.8f );
            }
            // NOT ENOUGH
            else if(counterTrap == 0 && !stop && HUDManaManager.currentMana < 15)
            {
                // HUD OPTION
                var HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
                HUD.PassOutsideMessage("Not enough mana!");
            }
            
            // PUPRPOSE: Used to be just if counter is set to 1 and no constructs are set down/erased
            if (counterTrap == 1 && !stop && HUDManaManager.currentMana >= 30)
            {
                // Invoke methods
                Invoke( "TrapSet", 0.8f );
                // Blocks further placement clicks until TrapSet clears it 0.8 s later.
                stop = true;
            }
            // NOT ENOUGH
            else if(counterTrap == 1 && !stop && HUDManaManager.currentMana < 30)
            {
                // HUD OPTION
                var HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
                HUD.PassOutsideMessage("Not enough mana!");
            }
        }
        
        // PURPOSE: To allow the player to constantly paint under the right conditions as demonstrated.
        RaycastHit screenHit;
        // Paints only on an Obstacle-layer hit within 4 units, with at least 10 mana, and only
        // once the interval has passed.
        if (Input.GetKey(KeyCode.Mouse1) && trapLayer && HUDManaManager.currentMana >= 10 &&
            Physics.Raycast(CameraMain.ScreenPointToRay(Input.mousePosition), out screenHit, 4, maskPaint) &&           // Max range: 4; Mask set: 0x8000000
            screenHit.transform.gameObject.layer == LayerGround && timer <= counter)                                    // LayerGround: Obstacle
        {
            // Restarts the paint interval. The counter only grows while trapLayer is on.
            counter = 0;

            // LookRotation points the decal's forward axis along the surface normal, so it faces
            // out of the surface.
            paintPrefab = Instantiate(paintDecal, screenHit.point, Quaternion.LookRotation(screenHit.normal)) as GameObject;
        }

        // PURPOSE: To make sure the sound only plays when we are freezing enemies with the paint can
        if (Input.GetMouseButtonDown(1) && trapLayer){
            AudioSource.PlayClipAtPoint(startLaser, transform.position, 1f);
            playBeamSound = true;
        }
        else if(Input.GetMouseButtonUp(1)){
            playBeamSound = false;
        }

        // Only play our cast sound every second while we are using our paint can
        if(playBeamSound && timerBeamSound <= counterBeamSound)
        {
            // With timerBeamSound at 1.0, the clip repeats roughly once a second while
            // playBeamSound is true.
            AudioSource.PlayClipAtPoint(beamLaser, transform.position, 1f);
            counterBeamSound = 0f;
        }

        // Using deltatime to handle our timer
        if(trapLayer)
        {
            // Time spent on another weapon does not count toward either interval.
            counter = counter + Time.deltaTime;
            counterBeamSound = counterBeamSound + Time.deltaTime;
        }
    }

    // PURPOSE: Remove the trap if the player is looking at it
    public void TrapRemove()
    {
        // Use a raycast to check our next position
        RaycastHit hit;
        // Succeeds only when the player is looking at a trap within 4 units named exactly
        // "TrapBlueprint(Clone)". On a miss, no mana is taken and the counter stays 0.
        if (Physics.Raycast(CameraMain.ScreenPointToRay(Input.mousePosition), out hit, 4, mask) && //Range 4, mask enum 0x8000000               
            hit.transform.name == "TrapBlueprint(Clone)")                                   // TrapBlueprint(Clone)
        {
            // For particle effect 
            damagePrefab = Instantiate(particle, hit.transform.position, particle.transform.rotation) as GameObject;
         
            // Destory game object and put restart counter back to one
            Destroy (hit.transform.gameObject);
            counterTrap += 1;
            stop = false;

            // Turn off hint and detect grab animation
            itsaTrap = 0;
            // itsaTrap returns to 0 and the detector is destroyed together with the trap.
            Destroy(TrapTriggerInstantiate.newTrapDetector);


            // Take away mana
            HUDManaManager.currentMana -= 15;
        }
    }

    // PURPOSE: Set the trap in front of the player
    public void TrapSet()
    {
        // Cast a ray forward to instantiate our new object
        Ray ray = CameraMain.ScreenPointToRay(Input.mousePosition);
        // Spawns 1 unit along the camera ray through the cursor. For example, origin (0,1,0)
        // looking along +z gives (0,1,1).
        mouseWorldPos = ray.origin + 1.0f * ray.direction;

        // Instantiate the game object
        Instantiate(prefabToInstantiate, mouseWorldPos, Quaternion.identity);

        // For particle effect 
        damagePrefab = Instantiate(particle, mouseWorldPos, Quaternion.identity) as GameObject;
        
        // Decrease counter and release the click lock
        counterTrap -= 1;
        // The counter is now 0, so the next left click tries to remove the trap.
        stop = false;

        // Activate script so that hints and animations can return to adapt
        itsaTrap = 1;

        // Take away mana
        HUDManaManager.currentMana -= 30;
    }
}
