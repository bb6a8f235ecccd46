/*
 * Keeps the voiceover setting as a 0/1 flag under "CanPlayVoiceovers". On start it shows the
 * activated or deactivated marker to match the flag, and each click flips the flag, the saved
 * value and both markers together.
 */
using UnityEngine;

public class EnableVoiceover : MonoBehaviour
	{
	public static int voiceOver;
    public GameObject activated;
    public GameObject deactivated;

    void Start()
	    {
	    // A missing key reads as 0, so voiceovers start off. A stored value other than 0 or 1
	    // matches neither branch, and clicks then change nothing.
	    voiceOver = PlayerPrefs.GetInt("CanPlayVoiceovers");
		
		if(voiceOver == 0)
			{
            NGUITools.SetActive (activated.gameObject, false);
            NGUITools.SetActive (deactivated.gameObject, true);
			}
		
		else if(voiceOver == 1)
			{
			NGUITools.SetActive (activated.gameObject, true);
            NGUITools.SetActive (deactivated.gameObject, false);
			}
		}

	// Update is called once per frame
	void Update ()
        {
		}
    
	void OnClick()
        {
		//After pressing mouse click
		
        if(voiceOver == 0)
			{
			voiceOver = 1;
			PlayerPrefs.SetInt("CanPlayVoiceovers", 1);
			NGUITools.SetActive (activated.gameObject, true);
            NGUITools.SetActive (deactivated.gameObject, false);
			}
		
		else if(voiceOver == 1)
			{
			voiceOver = 0;
			PlayerPrefs.SetInt("CanPlayVoiceovers", 0);
			NGUITools.SetActive (activated.gameObject, false);
            NGUITools.SetActive (deactivated.gameObject, true);
			}
		}
}
