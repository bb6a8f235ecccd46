using UnityEngine;
using System.Collections;

/// <summary>
/// Menu buttons are matched by collider name: StartGame, Continue, Quit and Options. While
/// deactivate is true, StartGame, Quit and Options ignore clicks.
/// </summary>
public class MainMenu_Demo : MonoBehaviour 
{
    // Click object
    private GameObject              clickedObj;
    
    // Refere to the camera in our scene
    public Camera                   MyCamera;
    
    // Pass this script the properties of our raycast
    private RaycastHit              hit;
    
    // Click button sound
    public AudioClip                clickButton;
    
    // Continue script
    public bool                     continuee;
    public bool                     quitgame;
    
    /// <summary>
    /// The statics are reset in Start so that values from an earlier visit to this scene do not
    /// carry over.
    /// </summary>
    public static bool              newgame = false;
    public static bool              options;
    public static int               alreadyHasGame;
    public static bool              setPlayerName;
    public static bool              deactivate;
    public GameObject               GUICamera;
    
    // Test to see wheter player has save or not
    public int                      checkpoint_number_Saved;
    private int                     chapter_number;
    
    // Options GUI
    public GameObject               pauseMenu;
    public GameObject               messageMain;
    
    
    
    // Asyncronously load the game
    public string                   levelName;
    
    /// <summary>
    /// Update lets the scene activate once progress reaches 0.9, which is where a load with
    /// allowSceneActivation off holds.
    /// </summary>
    private AsyncOperation          async;
    
    // On start do x..
    void Start() 
    {
        // Time scale is 1 or fine
        Time.timeScale = 1f;
        
        // Initalize one time occurances everything else is deactivated
        deactivate = false;
        newgame = false;
        quitgame = false;
        options = false;
        
        // Read whether a game was already started from the SAVE data
        alreadyHasGame = PlayerPrefs.GetInt("AGameIsStarted");
        
        // Deactivate some GUI objects
        pauseMenu = GameObject.Find ("OptionsGUI");
        // The options panel is found by name while still active. Both panels start hidden, so
        // clicks reach only the menu buttons.
        NGUITools.SetActive(pauseMenu.gameObject, false);
        NGUITools.SetActive(messageMain.gameObject, false);

        // Test to see if saved game: part 1 of x
        checkpoint_number_Saved = PlayerPrefs.GetInt("StartGame_Checkpoint");
        // Missing keys read as 0. With no save, chapter_number is 0 and Continue loads nothing.
        chapter_number = PlayerPrefs.GetInt("chapterNumber");
    }
    
    // Every update do this..
    void Update() 
    {
        // Check for left mouse down
        if ( Input.GetMouseButtonDown(0) )
        {
            // GetClickedGameObject fills the hit field that ClickGo reads, so it must run first.
            clickedObj = GetClickedGameObject();
            if (clickedObj != null)
                Invoke("ClickGo", 0f);
        }
        
        // If == .9 completion..put true
        if (async != null && async.progress == 0.9f)
            async.allowSceneActivation = true;
    }
    
    // Call this function when you want the new scene
    public void ActivateScene()
    {
        // A load must already be stored in async before this is called.
        async.allowSceneActivation = true;
    }
    
    // Preload on profile
    IEnumerator LoadLevel()
    {
        // Trigger the update function
        async = Application.LoadLevelAsync(1);
        
        // Allow the new scene to render first
        async.allowSceneActivation = false;
        
        // Just wait for it to open to what I want
        while (!async.isDone)        
            yield return null;
    }
    
    // On click do these commands
    private void ClickGo()
    {
        // Statement and double check based upon object name sent
        if( hit.collider.name == "StartGame" && deactivate == false )
        {
            // Sets deactivate to block the other buttons. Execute runs after 1 s, giving the click
            // sound time to play.
            AudioSource.PlayClipAtPoint(clickButton, Camera.main.transform.position);
            
            // Activate the message gui
            NGUITools.SetActive(messageMain.gameObject, true);
            deactivate = true;
            newgame = true;

            // The statement which will initilize the game
            Invoke("Execute", 1f);
        }
        
        // Check other conditions
        if( hit.collider.name == "Continue" & alreadyHasGame == 1 && deactivate == false)
        {
            // Needs AGameIsStarted equal to 1 from an earlier new game. On bools, & gives the same
            // result as &&.
            AudioSource.PlayClipAtPoint(clickButton, Camera.main.transform.position);
            
            // Destroy animation and camera
            Destroy (GUICamera);
            continuee = true;

            // The statement which will initilize the game
            Invoke("Execute", 2f);
        }
        
        if( hit.collider.name == "Quit" && deactivate == false)
        {
            AudioSource.PlayClipAtPoint(clickButton, Camera.main.transform.position);
            
            // Quit goes through Execute after 2 s, giving the click sound time to play.
            quitgame = true;
            
            // The statement which will initilize the game
            Invoke("Execute", 2f);
        }
        
        if( hit.collider.name == "Options" && deactivate == false)
        {
            AudioSource.PlayClipAtPoint(clickButton, Camera.main.transform.position);
            
            // Execute runs at once, and deactivate stays set until the options panel is closed.
            options = true;
            deactivate = true;

            // The statement which will initilize the game
            Invoke("Execute", 0f);
        }
    }
    /// <summary>
    /// Acts on every flag that is set, in order: new game, continue, quit, options.
    /// </summary>
    private void Execute()
    {
        if(newgame == true )
        {
            // Save quality settings
            int qualityLevel = QualitySettings.GetQualityLevel();
            // DeleteAll wipes every key, including checkpoint and chapter. The quality level is
            // read beforehand and written back with the other settings.
            PlayerPrefs.DeleteAll();
            
            // SET
            MainMenu.alreadyHasGame = 1;
            // Setting AGameIsStarted to 1 enables Continue on the next visit.
            PlayerPrefs.SetInt("AGameIsStarted", MainMenu.alreadyHasGame);
            PlayerPrefs.SetInt("QualityLevel", qualityLevel);
            
            PlayerPrefs.SetString("ResolutionLevel", ResolutionSelection.resolutionSave);
            PlayerPrefs.SetFloat("SoundVolume", AudioListener.volume);
        }
        
        // PURPOSE: Do several CONTINUE ops
        if (continuee)
        {
            // Check for chapter number
            if(chapter_number == 1)
            {
                // Case statement will allow one to ther correct level
                if(checkpoint_number_Saved == 0 ||
                   checkpoint_number_Saved == 1 ||
                   checkpoint_number_Saved == 2 || 
                   checkpoint_number_Saved == 3 )
                {
                    // LEVEL 1
                    Application.LoadLevel("Demo");
                }
            }

            // Store quality level
            int qualityLevel = QualitySettings.GetQualityLevel();
            // Only chapter 1 with checkpoint 0 to 3 loads a scene. Either way, the current quality
            // level is saved.
            PlayerPrefs.SetInt("QualityLevel", qualityLevel);
        }
        
        // PURPOSE: Quit the application
        if (quitgame)
        {
            Application.Quit();
        }
        
        // PURPOSE: Use NGUI setactive instead of unity
        if (options)
        {
            NGUITools.SetActive(pauseMenu.gameObject, true);
            NGUITools.SetActive(messageMain.gameObject, false);
        }
    }
    
    // FUNCTION: When you click object cast a ray
    GameObject GetClickedGameObject()
    {
        // Cast a ray forward
        Ray ray = MyCamera.ScreenPointToRay(Input.mousePosition);
        
        // The ray caster...out hit is the raycast script
        if( Physics.Raycast(ray, out hit)  )
         {
            // Conditional return
            return hit.transform.gameObject;
         }
        
        // Default return
        return null;
    }
}
