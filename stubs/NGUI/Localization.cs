// Stand-in for NGUI's Localization: the scene's language assets and the current language name.
using UnityEngine;

public class Localization : MonoBehaviour
{
	/// <summary>
	/// The Localization component of the scene, set when it wakes.
	/// </summary>
	static public Localization instance;

	public TextAsset[] languages;
	public string currentLanguage;

	void Awake ()
	{
		instance = this;
	}

	void OnDestroy ()
	{
		if (instance == this) instance = null;
	}
}
