/*
 * Regenerates stamina on a half-second timer, slowly while W is held and quickly otherwise, and
 * writes the value into a colour-tagged label. Update caps stamina at the maximum. Once stamina is
 * at least 60, the code disables the PP_Pulse component on the camera named FPSCamera, which it
 * looks up one second after start.
 */
using UnityEngine;

public class HUDStaminaManager : MonoBehaviour
    {
    public int walking;

    public static int currentStamina;
    public static int maximumStamina;
    
    public UILabel staminaIndicator;

    GameObject targetCam;

	// Use this for initialization
	void Start ()
        {
		walking = 0;

        currentStamina = 100;
        maximumStamina = 100;

        InvokeRepeating("StaminaRefresh", 0, 0.5f);

        Invoke("SelectCamera", 1);
		}

	// Update is called once per frame
	void Update ()
        {
        // Walking state is refreshed every frame, so each timer tick sees whether W is held at
        // that moment.
        if(Input.GetKey(KeyCode.W))
            {
            walking = 1;
            }

        if(!Input.GetKey(KeyCode.W))
            {
            walking = 0;
            }

        if(currentStamina > maximumStamina)
            {
            currentStamina = maximumStamina;
            staminaIndicator.text = "[39BD18]" + currentStamina.ToString();
            }
		}
    
    void StaminaRefresh ()
        {
        if(currentStamina < maximumStamina && walking == 1 && staminaIndicator != null)
            {
            currentStamina ++;
            staminaIndicator.text = "[39BD18]" + currentStamina.ToString();
            }

        if(currentStamina < maximumStamina && walking == 0 && staminaIndicator != null)
            {
            // Adding 12 at a time can overshoot the maximum: 95 becomes 107, and Update clamps it
            // back to 100 and rewrites the label on the next frame.
            currentStamina = currentStamina + 12;
            staminaIndicator.text = "[39BD18]" + currentStamina.ToString();
            }

        // This runs on every tick while the threshold holds, so the pulse stays disabled until
        // stamina drops below 60.
        if(currentStamina >= 60 && targetCam != null)
            {
            PP_Pulse theScript = targetCam.GetComponent<PP_Pulse> ();
             
            theScript.enabled=false;
            }

        }
    
    void SelectCamera ()
        {
        targetCam = GameObject.Find ("FPSCamera");
        }
    }
