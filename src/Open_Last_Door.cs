using UnityEngine;

public class Open_Last_Door : MonoBehaviour
{
    /// <summary>
    /// Without this latch, the door would turn another 90 degrees on every frame while the count is
    /// 4 or more.
    /// </summary>
    private bool onlyOnce;
    public GameObject door;
    /// <summary>
    /// Static, so other scripts can read it without a reference. Start clears it, so it stays false
    /// until this instance sees 4 pieces.
    /// </summary>
    public static bool last_door_opened;

    // Use this for initialization
    void Start()
    {

        onlyOnce = false;
        last_door_opened = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Check if the 4 pieces are collected in order to open the last door. Play once boolean field is in false condition to play.
        if (StaticVariableManager.bodyParts >= 4 && !onlyOnce)
        {
            // Set onlyOnce to true to mark it as completed
            onlyOnce = true;
            // Mark the last door as opened
            last_door_opened = true;
            // Open the last step.
            door.transform.Rotate(0, 90, 0);
 
            vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
            // Pass text into text field which serves to display output
            HUD.PassOutsideMessage("A distant door sound is heard!");
        }
    }
}
