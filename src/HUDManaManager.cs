/*
 * Refills mana by one point per second up to a shared static maximum and writes the value into a
 * colour-tagged label. The maximum is 100 before the first checkpoint; after that it is the saved
 * "HUDManaManager_maximumMana" value.
 */
using UnityEngine;

public class HUDManaManager : MonoBehaviour
    {
    public static int currentMana;
    public static int maximumMana;
    
    public UILabel manaIndicator;

	// Use this for initialization
	void Start ()
        {
		if(StartGame.Checkpoint < 1)
            {
            maximumMana = 100;
            }
        else if(StartGame.Checkpoint >= 1)
            {
            // A missing key reads as 0, which makes the maximum 0 and the first tick show 0.
            maximumMana = PlayerPrefs.GetInt("HUDManaManager_maximumMana");
            }

        InvokeRepeating("ManaRefresh", 0, 1.0f);
        Debug.Log("Mana: " + maximumMana);

        // Starting one below the maximum makes the first tick raise mana and write the label: a
        // maximum of 100 starts at 99 and first shows 100.
        currentMana = maximumMana - 1;
		}

	// Update is called once per frame
	void Update ()
        {
		}
    
    void ManaRefresh ()
        {
        // The label check also gates regeneration, so without a label mana stops rising.
        if(currentMana < maximumMana && manaIndicator != null)
            {
            currentMana ++;
            manaIndicator.text = "[10A5BA]" + currentMana.ToString();
            }

        //fail-safe
        if(currentMana >= maximumMana)
            {
            currentMana = maximumMana;
            }
        }
    }
