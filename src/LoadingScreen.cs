using UnityEngine;

/// <summary>
/// NGUI sprite shown while the next level is loading.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	public GameObject loadingScreen;
	public UISprite loadingSprite;

	// Use this for initialization
	void Start ()
	{
		loadingSprite = gameObject.GetComponent<UISprite>();
		loadingSprite.enabled=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void ActivateLoadingScreen()
	{
		Screen.showCursor=false;
		loadingSprite.enabled = true;
		// The flag has to be set before the player is destroyed and the level loads, because the
		// next level reads it.
		ScryingWeapon.cameFromMirror=true;//determine that _playerDemo will load from the right position
		Destroy(StaticVariableManager.player);
		int level=Application.loadedLevel;
		int nextLevel = level+1;
		// Only moves on from a level index other than 0; from level 0 the screen is shown but
		// nothing loads.
		if(level!=0)
			Application.LoadLevel (nextLevel);
	}
}
