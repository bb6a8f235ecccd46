using UnityEngine;

/// <summary>
/// Places or removes a single shield while weapon ID 4 is selected. counterSvalinn is 1 when no
/// shield is out and 0 while one is placed.
/// </summary>
public class ConstructSvalinn : MonoBehaviour {
    
    // PURPOSE: These need to be public so they can be toggled on and off
    public static bool          svalinnLayer;
    /// <summary>
    /// Static and shared, and reset to 1 in Awake on every load.
    /// </summary>
    public static int           counterSvalinn = 1;
    public GameObject           prefabToInstantiate;
    /// <summary>
    /// Blocks further clicks during the 0.8 s delay before SvalinnSet or SvalinnRemove runs. Both
    /// of them clear it when they finish.
    /// </summary>
    private bool                stop;
    /// <summary>
    /// True from a placement click until removal. Switching away from the shield weapon while it is
    /// true triggers a removal.
    /// </summary>
    private bool                notNow;
    public GameObject           particle;
    public GameObject           CharacterMain;
    public GameObject           svalinnLocation;
    public GameObject           newGameObject;
    private GameObject          damagePrefab;
    public Camera               CameraMain;



    // Use this for initialization
    void Awake () 
    {
        // Initilize non weapon variables
        counterSvalinn = 1;
        stop = false;
    }

    // Use this for initialization
    public void Start () 
    {
        
    }

    // Update is called once per frame
    public void Update () 
    {
        // PURPOSE: So that the new svalains function
        if(svalinnLayer)
        {
            // GET
            GameObject SvalinnModel = GameObject.Find("SvalinnShield");

            // showSvalinn 1 means no shield is placed and shows blue; 0 means placed and shows
            // red. An object named "SvalinnShield" must exist while svalinnLayer is on.
            if(StaticVariableManager.showSvalinn == 1)
            {
                SvalinnModel.GetComponent<ChangeSvalinn>().ColorChangeBlue();
            }
            else if(StaticVariableManager.showSvalinn == 0)
            {
                SvalinnModel.GetComponent<ChangeSvalinn>().ColorChangeRed();
            }
        }

        // PURPOSE: On the left-mouse click make new instantiation possible
        if (Input.GetMouseButtonDown(0) && svalinnLayer)
        {
            // PURPOSE: If counter is set to zero and a construct is set down
            // then remove it.
            if (counterSvalinn == 0 && !stop && HUDManaManager.currentMana >= 15) 
            {
                // Invoke methods
                Invoke( "SvalinnRemove", 0.8f );
                // Removal costs 15 mana and placement costs 20. Mana is checked at click time but
                // only taken when the delayed call runs.
                stop = true;
            }
            // NOT ENOUGH
            else if(counterSvalinn == 0 && !stop && HUDManaManager.currentMana < 15)
            {
                // HUD OPTION
                var HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
                HUD.PassOutsideMessage("Not enough mana!");
            }
            
            // PUPRPOSE: Used to be just if counter is set to 1 and no constructs are set down/erased
            if (counterSvalinn == 1 && !stop && HUDManaManager.currentMana >= 20)
            {
                // Invoke methods
                Invoke( "SvalinnSet", 0.8f );
                stop = true;
                notNow = true;
            }
            // NOT ENOUGH
            else if(counterSvalinn == 1 && !stop && HUDManaManager.currentMana < 20)
            {
                // HUD OPTION
                var HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
                HUD.PassOutsideMessage("Not enough mana!");
            }
        }

        // PURPOSE: If one does not have the gun, yet there are still constructs out
        // NOTE: This does take mana away from the player which indeed incurrs a penalty
        if (!svalinnLayer && !stop && notNow)
        {
            // Removal through a weapon switch still charges 15 mana, so switching weapons does not
            // avoid the cost.
            Invoke( "SvalinnRemove", 0.8f );
            stop = true;
        }
    }

    // PURPOSE: Remove the shield and restore the shield color
    public void SvalinnRemove()
    {
        // For particle effect 
        damagePrefab = Instantiate(particle, svalinnLocation.transform.position + new Vector3(0,10,3), particle.transform.rotation) as GameObject;

        // SET and DESTORY
        Destroy(newGameObject);
        // Back to 1 so the next click places a shield instead of removing one.
        counterSvalinn += 1;
        stop = false;
        notNow = false;
        StaticVariableManager.showSvalinn = 1;

        // Use color of svalinn
        GameObject SvalinnModel = GameObject.Find("SvalinnShield");
        if(SvalinnModel != null)
        {
            SvalinnModel.GetComponent<ChangeSvalinn>().ColorChangeBlue();
        }

        // Take away mana
        HUDManaManager.currentMana -= 15;
        // Clamps at zero. For example, 10 - 15 leaves 0 rather than -5.
        if(HUDManaManager.currentMana < 0)
        {
            HUDManaManager.currentMana = 0;
        }
    }

    // PURPOSE: Set the shield in front of the player
    public void SvalinnSet()
    {
        // Instantiate the shield rotating in front of the player possition
        newGameObject = (GameObject)Instantiate(prefabToInstantiate, svalinnLocation.transform.position, CharacterMain.transform.rotation);
        // Make the prefab a child of the svalinn location
        newGameObject.transform.parent = svalinnLocation.transform;

        // For particle effect 
        damagePrefab = Instantiate(particle, svalinnLocation.transform.position, Quaternion.identity) as GameObject;

        // Decrease counter
        counterSvalinn -= 1;
        // The counter is now 0, so the next click with at least 15 mana removes this shield.
        stop = false;
        StaticVariableManager.showSvalinn = 0;

        // Get color change
        GameObject SvalinnModel = GameObject.Find("SvalinnShield");
        SvalinnModel.GetComponent<ChangeSvalinn>().ColorChangeRed();

        // Minus mana cost
        HUDManaManager.currentMana -= 20;
    }
}
