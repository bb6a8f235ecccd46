/*
 * Drives a resolution picker built on an NGUI popup list. Start fills the list from
 * Localization.instance.languages asset names, selects the current language and shows the saved
 * resolution label. On each change, OnChange stores the chosen item as the language, in
 * resolutionSave and under "ResolutionLevel", then switches to a matching fullscreen resolution.
 * StartGameButton writes resolutionSave back after clearing PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// This script should be placed on the popup list that you will be using as a language selection dropdown menu.
/// It will automatically fill the list with languages.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class ResolutionSelection : MonoBehaviour
{
    /// <summary>
    /// The popup list that RequireComponent guarantees on this object. It is fetched in Start.
    /// </summary>
    UIPopupList mList;
    public static int setResolutionLevel;
    /// <summary>
    /// Holds the last chosen or loaded item text. It is static so that StartGameButton can store it
    /// again.
    /// </summary>
    public static string resolutionSave;
    public UILabel resolutionText;

    void Awake()
    {
       
        // Loaded in Awake so that the value is ready before Start builds the label text.
        resolutionSave = PlayerPrefs.GetString("ResolutionLevel");
        
    }

	void Start ()
	{
        mList = GetComponent<UIPopupList>();

        // Localization is expected to hget in the Start(), not the Awake()
        if (Localization.instance != null && Localization.instance.languages != null && Localization.instance.languages.Length > 0)
        {
            // The list is rebuilt only when localization has at least one language. Otherwise the
            // items set in the editor remain.
            mList.items.Clear();
            for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
            {
                TextAsset asset = Localization.instance.languages[i];
                // Null assets are skipped, so the list can hold fewer items than the languages
                // array.
                if (asset != null) mList.items.Add(asset.name);
            }
     
         
            // Selects the item that matches the current language name.
            mList.value = Localization.instance.currentLanguage;
        }
        // The handler is registered only after the value is set, so the selection made in Start
        // does not trigger OnChange through this delegate.
        EventDelegate.Add(mList.onChange, OnChange);

        // Prefixes the NGUI colour code to the label. Picking an item does not update this label.
        resolutionText.text = "[F0B700]" + resolutionSave.ToString();
		print (Screen.currentResolution);

        
        
	}

	void OnChange ()
	{

        

		// When no Localization instance exists, the whole change is ignored: nothing is saved and
		// the resolution stays the same.
		if (Localization.instance != null)
		{
			Localization.instance.currentLanguage = UIPopupList.current.value;
            resolutionSave = UIPopupList.current.value;
            PlayerPrefs.SetString("ResolutionLevel", UIPopupList.current.value);

            // Items must match these strings exactly, including the five leading spaces. For
            // example, "     1366 x 768" calls SetResolution(1366, 768, true), while an item
            // without the spaces matches no case and leaves the resolution unchanged but still
            // saved.
            switch (UIPopupList.current.value)
            {
                case "     800 x 600":
                    Screen.SetResolution(800, 600, true); break;
                case "     1024 x 768":
                    Screen.SetResolution(1024, 768, true); break;
                case "     1152 x 864":
                    Screen.SetResolution(1152, 864, true); break;          
                case "     1280 x 720":
                    Screen.SetResolution(1280, 720, true); break;
                case "     1280 x 800":
                    Screen.SetResolution(1280, 800, true); break;
                case "     1280 x 960":
                    Screen.SetResolution(1280, 960, true); break;    
                case "     1280 x 1024":
                    Screen.SetResolution(1280, 1024, true); break;
                case "     1360 x 768":
                    Screen.SetResolution(1360, 768, true); break;
                case "     1366 x 768":
                    Screen.SetResolution(1366, 768, true); break;
                case "     1600 x 900":
                    Screen.SetResolution(1600, 900, true); break;
                case "     1600 x 1024":
                    Screen.SetResolution(1600, 1024, true); break;
                case "     1680 x 1050":
                    Screen.SetResolution(1680, 1050, true); break;
                case "     1920 x 1080":
                    Screen.SetResolution(1920, 1080, true); break;

                  
            }

            
			
		}
	}
}
