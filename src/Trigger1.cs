/*
 * Gives a one-time journal notice: Start removes this component once the static showEntry1 flag is
 * 1. Otherwise the first player entry finds the spawned player clone by name, posts the HUD
 * message, sets the flag and destroys the trigger object.
 */
using UnityEngine;

public class Trigger1 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (HUDIndicatorManager.showEntry1 == 1)
            Destroy(this.gameObject.GetComponent<Trigger1>());

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            GameObject Player = GameObject.Find("AdvancedDemoPlayer(Clone)");
            vp_SimpleHUD HUD = Player.GetComponent<vp_SimpleHUD>();
            HUD.PassOutsideMessage("New journal entry! (press 'J')");
            HUDIndicatorManager.showEntry1 = 1;
            
            Destroy(this.gameObject);
        }
    }
}
