/*
 * Works like DecreaseGraphics in the other direction. Each click raises Unity's quality level one
 * notch, stores it in DecreaseGraphics' static field and under the "QualityLevel" preference, and
 * shows only the label that matches the new level.
 */
using UnityEngine;

public class IncreaseGraphics : MonoBehaviour 
    {
    public GameObject fastest;
    public GameObject fast;
    public GameObject simple;
    public GameObject good;
    public GameObject beautiful;
    public GameObject fantastic;

    void Start () 
        {
        }
    
    void Update () 
        {
        }
    
    void OnClick () 
        {
        // Passing false skips expensive changes such as anti-aliasing. At the highest level the
        // call leaves the level unchanged, and the same label is shown again.
        QualitySettings.IncreaseLevel(false);
        
        // Writing DecreaseGraphics' static instead of a field of this class keeps one current
        // level for both buttons. The level is read back from Unity, so it reflects what was
        // actually applied.
        DecreaseGraphics.setQualityLevel = QualitySettings.GetQualityLevel();
        // Both buttons use the same key, so whichever was clicked last decides the level saved.
        PlayerPrefs.SetInt("QualityLevel", DecreaseGraphics.setQualityLevel);

        //Graphics label example
        if (DecreaseGraphics.setQualityLevel == 0)
            {
            // Each level from 0 to 5 shows one label and hides the other five; for example,
            // raising 2 to 3 shows good. Any other level matches no branch and leaves the labels
            // untouched.
            NGUITools.SetActive(fastest.gameObject, true);
            NGUITools.SetActive(fast.gameObject, false);
            NGUITools.SetActive(simple.gameObject, false);
            NGUITools.SetActive(good.gameObject, false);
            NGUITools.SetActive(beautiful.gameObject, false);
            NGUITools.SetActive(fantastic.gameObject, false);
            }
        
        if (DecreaseGraphics.setQualityLevel == 1)
            {
            NGUITools.SetActive(fastest.gameObject, false);
            NGUITools.SetActive(fast.gameObject, true);
            NGUITools.SetActive(simple.gameObject, false);
            NGUITools.SetActive(good.gameObject, false);
            NGUITools.SetActive(beautiful.gameObject, false);
            NGUITools.SetActive(fantastic.gameObject, false);
            }
        
        if (DecreaseGraphics.setQualityLevel == 2)
            {
            NGUITools.SetActive(fastest.gameObject, false);
            NGUITools.SetActive(fast.gameObject, false);
            NGUITools.SetActive(simple.gameObject, true);
            NGUITools.SetActive(good.gameObject, false);
            NGUITools.SetActive(beautiful.gameObject, false);
            NGUITools.SetActive(fantastic.gameObject, false);
            }
        
        if (DecreaseGraphics.setQualityLevel == 3)
            {
            NGUITools.SetActive(fastest.gameObject, false);
            NGUITools.SetActive(fast.gameObject, false);
            NGUITools.SetActive(simple.gameObject, false);
            NGUITools.SetActive(good.gameObject, true);
            NGUITools.SetActive(beautiful.gameObject, false);
            NGUITools.SetActive(fantastic.gameObject, false);
            }
        
        if (DecreaseGraphics.setQualityLevel == 4)
            {
            NGUITools.SetActive(fastest.gameObject, false);
            NGUITools.SetActive(fast.gameObject, false);
            NGUITools.SetActive(simple.gameObject, false);
            NGUITools.SetActive(good.gameObject, false);
            NGUITools.SetActive(beautiful.gameObject, true);
            NGUITools.SetActive(fantastic.gameObject, false);
            }
        
        // This branch is the top of the label set. A level above 5 shows no change here, even
        // though Unity accepts it.
        if (DecreaseGraphics.setQualityLevel == 5)
            {
            NGUITools.SetActive(fastest.gameObject, false);
            NGUITools.SetActive(fast.gameObject, false);
            NGUITools.SetActive(simple.gameObject, false);
            NGUITools.SetActive(good.gameObject, false);
            NGUITools.SetActive(beautiful.gameObject, false);
            NGUITools.SetActive(fantastic.gameObject, true);
            }
        
        }
}
