/*
 * Checks every frame whether the object under the mouse, within 2.5 units, can be used, and
 * publishes the result in static flags. drawHand drives the crosshair texture in OnGUI, while
 * canDrop and spawnTheEnemies are left for other code to read. While enabled, the component
 * registers with the player event handler on the same object.
 */
using UnityEngine;

public class OpenIndicator : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all instances; Start clears it.
    /// </summary>
    private static bool drawHand = false;

    public Texture m_ImageGrabPointer;

    public Texture m_ImageCrosshair;

    public Camera CameraMain;

    private vp_FPPlayerEventHandler m_Player;

    public static bool canDrop;

    public static bool spawnTheEnemies;

    private void Awake()
    {
        this.m_Player = base.transform.GetComponent<vp_FPPlayerEventHandler>();
        canDrop = true;
    }

    protected virtual void OnEnable()
    {
        if (this.m_Player != null)
        {
            this.m_Player.Register(this);
        }
    }

    protected virtual void OnDisable()
    {
        if (this.m_Player != null)
        {
            this.m_Player.Unregister(this);
        }
    }

    private void Start()
    {
        OpenIndicator.drawHand = false;
    }

    private void Update()
    {
        Ray ray = this.CameraMain.ScreenPointToRay(Input.mousePosition);
        RaycastHit raycastHit;
        // Hits farther than 2.5 units count as a miss.
        if (Physics.Raycast(ray, out raycastHit, 2.5f))
        {
            // Only Door and ElevatorControl hits clear canDrop. A hit that matches no case sets it
            // back to true, while a miss leaves it as it was.
            if (raycastHit.transform.tag == "Door" && !raycastHit.transform.collider.isTrigger)
            {
                OpenIndicator.drawHand = true;
                OpenIndicator.canDrop = false;
            }
            else if (raycastHit.transform.tag == "Triggerer" && !raycastHit.transform.collider.isTrigger)
            {
                OpenIndicator.drawHand = true;
            }
            else if (raycastHit.transform.gameObject.layer == 18 && !raycastHit.transform.collider.isTrigger)
            {
                OpenIndicator.drawHand = true;
            }
            else if (raycastHit.collider.transform.gameObject.tag == "ElevatorControl" && !raycastHit.transform.collider.isTrigger)
            {
                OpenIndicator.drawHand = true;
                OpenIndicator.canDrop = false;
            }
            else if (raycastHit.transform.tag == "Kaboom" && !raycastHit.transform.collider.isTrigger)
            {
                OpenIndicator.drawHand = true;
                OpenIndicator.spawnTheEnemies = true;
            }
            else
            {
                OpenIndicator.drawHand = false;
                OpenIndicator.canDrop = true;
                OpenIndicator.spawnTheEnemies = false;
            }
        }
        else
        {
            OpenIndicator.drawHand = false;
            OpenIndicator.spawnTheEnemies = false;
        }
    }

    /// <summary>
    /// The crosshair is set through the player's Crosshair on every GUI event; a null texture
    /// leaves the current one in place.
    /// </summary>
    private void OnGUI()
    {
        if (OpenIndicator.drawHand)
        {
            if (this.m_ImageGrabPointer != null)
            {
                this.m_Player.Crosshair.Set(this.m_ImageGrabPointer);
            }
        }
        else if (!OpenIndicator.drawHand && this.m_ImageCrosshair != null)
        {
            this.m_Player.Crosshair.Set(this.m_ImageCrosshair);
        }
    }
}
