/*
 * Applies the saved quality level at Awake and shows the one indicator object that matches it at
 * Start.
 */
using UnityEngine;

public class PauseMenu_Graphics : MonoBehaviour {
	public GameObject fastest;
	public GameObject fast;
	public GameObject simple;
	public GameObject good;
	public GameObject beautiful;
	public GameObject fantastic;
	public static int fastestSet;
	public static int fastSet;
	public static int simpleSet;
	public static int goodSet;
	public static int beautifulSet;
	public static int fantasticSet;
    public static int qualityLevel;


    void Awake()
    {
        // GetInt returns 0 for a missing key, so a fresh install starts at level 0.
        qualityLevel = PlayerPrefs.GetInt("QualityLevel");
        // Passing false leaves out the costly changes, such as anti-aliasing, that Unity applies
        // only when this argument is true.
        QualitySettings.SetQualityLevel(qualityLevel, false);
    }

	// Use this for initialization
	void Start () {
	// All six indicators are hidden first, so only the one for the current level stays visible.
	// Levels 0 to 5 map in order from fastest to fantastic, and any other value leaves all six
	// hidden.
	NGUITools.SetActive(fastest.gameObject, false);
		NGUITools.SetActive(fast.gameObject, false);
		NGUITools.SetActive(simple.gameObject, false);
		NGUITools.SetActive(good.gameObject, false);
		NGUITools.SetActive(beautiful.gameObject, false);
		NGUITools.SetActive(fantastic.gameObject, false);

        if (qualityLevel == 0)
            NGUITools.SetActive(fastest.gameObject, true);
        if (qualityLevel == 1)
            NGUITools.SetActive(fast.gameObject, true);
        if (qualityLevel == 2)
            NGUITools.SetActive(simple.gameObject, true);
        if (qualityLevel == 3)
            NGUITools.SetActive(good.gameObject, true);
        if (qualityLevel == 4)
            NGUITools.SetActive(beautiful.gameObject, true);
        if (qualityLevel == 5)
            NGUITools.SetActive(fantastic.gameObject, true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
