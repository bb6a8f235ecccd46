using UnityEngine;

/// <summary>
/// Options button that mutes all sound and keeps it muted in later sessions.
/// </summary>
public class MuteSound : MonoBehaviour
	{
    void Start()
        {
        }

	// Update is called once per frame
	void Update ()
        {
		}
    
	void OnClick()
        {
		// The object that this script is attached to has been clicked
        AudioListener.volume = 0;
		PlayerPrefs.SetFloat("SoundVolume", 0);
		NGUITools.soundVolume = 0f;
		}
}
