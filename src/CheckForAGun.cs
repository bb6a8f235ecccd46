using UnityEngine;

/// <summary>
/// Registered with the UFPS player event handler so that OnStop_SetWeapon runs after each weapon
/// change. It copies the weapon ID into static flags that the spell scripts read.
/// </summary>
public class CheckForAGun : MonoBehaviour {
    // Name the current weapon
    public static int 			weapon0, weapon1, weapon2, weapon3, weapon4, weapon5, weapon6, weapon7;
    public static int 			canShoot = 0;
    private bool 				axeCheckStop = true;
    public static bool 			axeIsActive;
    public static int 			currentWeapon;
    private vp_FPPlayerEventHandler m_Player = null;   // player event handler
    public GameObject 			HUDManager;

    private void Awake()
    {
        // Needs the event handler on this same object. Without it, OnEnable and OnDisable skip
        // registration and none of the weapon flags are ever updated.
        m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
        
        // The axe is not active in the beginning
        axeIsActive = false;

        // Gather the start object for the HUD
        HUDManager = GameObject.Find("Start");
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
    // PURPOSE: Set the weapon flags whenever the weapon changes
    protected virtual void OnStop_SetWeapon()
    {
        // Number that gets the correct weapon
        int number = m_Player.CurrentWeaponID.Get();

        // Show the revolver HUD only for the revolver
        if(number == 2)
        {
            // HUDManager is found by name in Awake, so an object named "Start" carrying
            // HUDIndicatorManager must exist. Weapon ID 2 is the only one that shows the revolver
            // HUD.
            HUDIndicatorManager hud = HUDManager.GetComponent<HUDIndicatorManager>();
            hud.RevolverHUD(1);

        }
        else if(number != 2)
        {
            HUDIndicatorManager hud = HUDManager.GetComponent<HUDIndicatorManager>();
            hud.RevolverHUD(0);
        }

        // When you are using the axe (if by accident are not) do...
        if(number == 1 && axeCheckStop)
        {
            // Cleared on the first axe selection, so the hint is destroyed and axeIsActive is set
            // only once for the life of this component.
            axeCheckStop = false;

            // Destroy the tutorial hint
            GameObject destroyObject = GameObject.Find ("PickupAxeLoot");
            Destroy(destroyObject);

            // Pass to the axe script capabilities
            axeIsActive = true;
        }

        // Only on certain times will the light skull layer become true
        if(number == 6){	
            // Each spell flag is written on every change, true for its own ID and false otherwise,
            // so at most one is on: 3 trap, 4 shield, 5 paint, 6 light, 7 scrying.
            CreateLightSkull.lightSkull = true;
        }
        else if(number != 6){
            CreateLightSkull.lightSkull = false;
        }
        
        // Only on certain times will the construct trap become true
        if(number == 3){	
            ConstructTrap.trapLayer 	= true;
        }
        else if(number != 3){
            ConstructTrap.trapLayer 	= false;
        }

        // Only on certain times will the svalinn field become true
        if(number == 4){	
            ConstructSvalinn.svalinnLayer = true;
        }
        else if(number != 4){
            ConstructSvalinn.svalinnLayer = false;
        }

        // Only on certain times will the paint can become active
        if(number == 5){	
            // Paint can variable is set to 1
            canShoot 				= 1;
            
            // Turn on the paint can boolean
            PlasmaEffects.canShoot = true;
        }
        else if(number != 5){
            // Paint can variable is set to 0
            canShoot 				= 0;
            
            // Turn off the paint can boolean
            PlasmaEffects.canShoot = false;
        }

        // Only on certain times will scrying become possible
        if(number == 7){	
            // ScryingWeapon variable set to 1
            ScryingWeapon.canScry	= 1;
        }
        else if(number != 7){
            // ScryingWeapon variable set to 0
            ScryingWeapon.canScry   = 0;
        }

        // Mark the weapon as used
        if(number == 0)
        {
            // These flags are only ever set to 1, never reset, so they record which weapon IDs
            // have been selected at least once.
            weapon0 = 1;
        }
        if(number == 1)
        {
            weapon1 = 1;
        }
        if(number == 2)
        {
            weapon2 = 1;
        }
        if(number == 3)
        {
            weapon3 = 1;
        }
        if(number == 4)
        {
            weapon4 = 1;
        }
        if(number == 5)
        {
            weapon5 = 1;
        }
        if(number == 6)
        {
            weapon6 = 1;
        }
        if(number == 7)
        {
            weapon7 = 1;
        }
    }
}
