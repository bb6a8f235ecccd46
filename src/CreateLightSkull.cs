using UnityEngine;

/// <summary>
/// Light spell (weapon ID 6). Right click spends 30 mana to create a light 3 units ahead, then
/// blocks new lights for 15 s.
/// </summary>
public class CreateLightSkull : MonoBehaviour {
    // PURPOSE: So that the light skull can be cast when its weapon is active
    public static bool lightSkull;
    private bool weHaveLight;
    public Camera CameraMain;
    private GameObject damagePrefab;
    public GameObject lightSource;

    private void Start()
    {
        // Set to false, the default
        lightSkull = false;
        weHaveLight = false;
    }

    // Update is called once per frame
    void Update () {

        // Mouse down on only when on the current gun and when you are not holding the fire weapon
        if(Input.GetMouseButtonDown(1) && !weHaveLight && lightSkull && HUDManaManager.currentMana >= 30)
        {
            // Invoke scene method
            Invoke("CreateLight", 0.1f);
            // Set at click time rather than in CreateLight, so repeated clicks during the 0.1 s
            // delay cannot queue a second light.
            weHaveLight = true;
        }
        else if(Input.GetMouseButtonDown(1) && lightSkull && HUDManaManager.currentMana < 30)
        {
            // HUD OPTION
            var HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
            HUD.PassOutsideMessage("Not enough mana!");
        }
    }

    private void CreateLight()
    {
        // Make the new instantiation possible
        Ray ray = CameraMain.ScreenPointToRay(Input.mousePosition);
        // 3 units along the camera ray through the cursor, e.g. origin (0,1,0) facing +z gives
        // (0,1,3).
        Vector3 mouseWorldPos = ray.origin + 3.0f * ray.direction;
        
        // Create the new light source
        damagePrefab = Instantiate(lightSource, mouseWorldPos, Quaternion.identity) as GameObject;

        // Take away mana points
        HUDManaManager.currentMana -= 30;

        // Invoke method to restore light
        Invoke("CreateLight_active", 15);
    }

    // PURPOSE: Allow a new light to be created
    void CreateLight_active()
    {
        // The 15 s cooldown counts from creation and does not depend on whether the light still
        // exists.
        weHaveLight = false;
    }
}
