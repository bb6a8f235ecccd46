/*
 * Steps Unity's quality level down one notch on each click, saves the new level under the
 * "QualityLevel" preference and shows only the label object for that level, hiding the other five.
 * The current level lives in a static field that IncreaseGraphics also reads and writes, so both
 * buttons share one value.
 */
using UnityEngine;

public class DecreaseGraphics : MonoBehaviour 
	{
	public GameObject fastest;
	public GameObject fast;
	public GameObject simple;
	public GameObject good;
    public GameObject beautiful;
    public GameObject fantastic;
    /// <summary>
    /// Static, so IncreaseGraphics works on this same value instead of keeping its own copy.
    /// </summary>
    public static int setQualityLevel;
	
	void Start () 
		{
		}
	
	void Update () 
		{
		}
	
	void OnClick () 
		{
		// Passing false skips expensive changes such as anti-aliasing. At the lowest level the
		// call leaves the level unchanged, and the same label is simply shown again.
		QualitySettings.DecreaseLevel(false);
		
		// The level is read back after the change instead of being counted here, so the saved
		// value matches what Unity applied.
		setQualityLevel = QualitySettings.GetQualityLevel();
		PlayerPrefs.SetInt("QualityLevel", setQualityLevel);
		
		//Graphics label example
		if(setQualityLevel == 0)
			{
			// Exactly one label is shown for each level from 0 to 5; for example, going from 3
			// down to 2 shows simple and hides the rest. A level outside 0–5 matches no branch and
			// leaves the labels as they were.
			NGUITools.SetActive (fastest.gameObject, true);
			NGUITools.SetActive (fast.gameObject, false);
			NGUITools.SetActive (simple.gameObject, false);
			NGUITools.SetActive (good.gameObject, false);
			NGUITools.SetActive (beautiful.gameObject, false);
			NGUITools.SetActive (fantastic.gameObject, false);
			}
		
		if(setQualityLevel == 1)
			{
			NGUITools.SetActive (fastest.gameObject, false);
			NGUITools.SetActive (fast.gameObject, true);
			NGUITools.SetActive (simple.gameObject, false);
			NGUITools.SetActive (good.gameObject, false);
			NGUITools.SetActive (beautiful.gameObject, false);
			NGUITools.SetActive (fantastic.gameObject, false);
			}
		
		if(setQualityLevel == 2)
			{
			NGUITools.SetActive (fastest.gameObject, false);
			NGUITools.SetActive (fast.gameObject, false);
			NGUITools.SetActive (simple.gameObject, true);
			NGUITools.SetActive (good.gameObject, false);
			NGUITools.SetActive (beautiful.gameObject, false);
			NGUITools.SetActive (fantastic.gameObject, false);
			}
				
		if(setQualityLevel == 3)
			{
			NGUITools.SetActive (fastest.gameObject, false);
			NGUITools.SetActive (fast.gameObject, false);
			NGUITools.SetActive (simple.gameObject, false);
			NGUITools.SetActive (good.gameObject, true);
			NGUITools.SetActive (beautiful.gameObject, false);
			NGUITools.SetActive (fantastic.gameObject, false);
			}
		
		if(setQualityLevel == 4)
			{
			NGUITools.SetActive (fastest.gameObject, false);
			NGUITools.SetActive (fast.gameObject, false);
			NGUITools.SetActive (simple.gameObject, false);
			NGUITools.SetActive (good.gameObject, false);
			NGUITools.SetActive (beautiful.gameObject, true);
			NGUITools.SetActive (fantastic.gameObject, false);
			}
		
		if(setQualityLevel == 5)
			{
			NGUITools.SetActive (fastest.gameObject, false);
			NGUITools.SetActive (fast.gameObject, false);
			NGUITools.SetActive (simple.gameObject, false);
			NGUITools.SetActive (good.gameObject, false);
			NGUITools.SetActive (beautiful.gameObject, false);
			NGUITools.SetActive (fantastic.gameObject, true);
			}
		
		}
}
