/*
 * Each frame copies the static clip and bullet counts into their labels with a colour tag, but
 * only while the matching show flag is 1. The counts and flags are not set anywhere in this class.
 */
using UnityEngine;

public class HUDRevolverClips : MonoBehaviour
    {
	private vp_FPPlayerEventHandler m_Player;
	
	public UILabel revolverClips;
	public UILabel revolverBullets;

    public static int show_updateClips;
    public static int numberClips;

    public static int show_updateBullets;
    public static int numberBullets;

	void Awake ()
        {
		// Awake runs before OnEnable, so the handler found here is the one OnEnable registers
		// with.
		m_Player = GetComponent(typeof(vp_FPPlayerEventHandler)) as vp_FPPlayerEventHandler;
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
		
	// Use this for initialization
	void Start ()
        {
		}

	// Update is called once per frame
	void Update ()
        {
        // Once a flag is no longer 1, its label keeps the last text written instead of being
        // cleared.
        if(show_updateClips == 1)
            {
            revolverClips.text = "[FF0000]" + numberClips.ToString();
            }

        if(show_updateBullets == 1)
            {
            revolverBullets.text = "[FF0000]" + numberBullets.ToString();
            }
		}
    }
