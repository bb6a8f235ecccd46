using UnityEngine;

public class SoundMuted : MonoBehaviour {

	public GameObject isMuted;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
    // Checked every frame, so the indicator follows volume changes from any script.
    if (AudioListener.volume == 0.0f)
    {
		NGUITools.SetActive(isMuted.gameObject, true);
	}
	else
	{
		NGUITools.SetActive(isMuted.gameObject, false);
	}
	}
}
