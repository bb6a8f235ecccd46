/*
 * Runs a clickable 3D main menu. Each left click casts a ray from MyCamera, and the name of the
 * collider it hits picks an action: start, continue, quit, options or credits. The chosen action
 * sets flags and schedules Execute after a short delay. Execute then loads the saved chapter's
 * scene, quits, or opens the options panel. The raycast result is kept in the hit field, so
 * GetClickedGameObject must run before ClickGo reads it.
 */
using System;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    private GameObject clickedObj;

    public Camera MyCamera;

    public GameObject MainMenuCamera;

    public static bool newgame = false;

    private RaycastHit hit;

    public AudioClip clickButton;

    public bool continuee;

    public bool quitgame;

    public static bool options;

    /// <summary>
    /// Holds the stored "AGameIsStarted" value; the Continue button reacts only when it equals 1.
    /// </summary>
    public static int alreadyHasGame;

    public static bool setPlayerName;

    /// <summary>
    /// Static, so one lock covers every MainMenu instance. StartGame, Options and Credits set it,
    /// which stops all further button handling until Start clears it again.
    /// </summary>
    public static bool deactivate;

    public int checkpoint_number_Saved;

    private int chapter_number;

    public GameObject pauseMenu;

    public GameObject messageMain;

    public string levelName;

    private AsyncOperation async;

    private void Start()
    {
        // Restores normal time speed. The menu's delayed actions go through Invoke, which runs on
        // scaled time and would never fire at a time scale of 0.
        Time.timeScale = 1f;
        deactivate = false;
        newgame = false;
        this.quitgame = false;
        options = false;
        alreadyHasGame = PlayerPrefs.GetInt("AGameIsStarted");
        // GameObject.Find returns only active objects, so OptionsGUI must be active when the scene
        // starts. It is hidden right after and shown again by Execute when Options is chosen.
        this.pauseMenu = GameObject.Find("OptionsGUI");
        NGUITools.SetActive(this.pauseMenu.gameObject, false);
        NGUITools.SetActive(this.messageMain.gameObject, false);
        // The saved checkpoint and chapter are read once here and decide which scene Continue
        // loads.
        this.checkpoint_number_Saved = PlayerPrefs.GetInt("StartGame_Checkpoint");
        this.chapter_number = PlayerPrefs.GetInt("chapterNumber");
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // ClickGo reads the hit field that this lookup fills.
            this.clickedObj = this.GetClickedGameObject();
            base.Invoke("ClickGo", 0f);
        }
        // Unity's async scene loads pause at progress 0.9 while allowSceneActivation is false;
        // this lets such a load finish once it reaches that point.
        if (this.async != null && this.async.progress == 0.9f)
        {
            this.async.allowSceneActivation = true;
        }
    }

    public void ActivateScene()
    {
        this.async.allowSceneActivation = true;
    }

    private void ClickGo()
    {
        // A click that hit nothing leaves no collider and is ignored.
        if (this.hit.collider == null)
        {
            return;
        }
        if (this.hit.collider.name == "StartGame" && !deactivate)
        {
            AudioSource.PlayClipAtPoint(this.clickButton, Camera.main.transform.position);
            NGUITools.SetActive(this.messageMain.gameObject, true);
            deactivate = true;
            newgame = true;
            base.Invoke("Execute", 1f);
        }
        // Continue does not set deactivate, so the other buttons still respond during its 1.5
        // second delay.
        if (this.hit.collider.name == "Continue" & alreadyHasGame == 1 && !deactivate)
        {
            AudioSource.PlayClipAtPoint(this.clickButton, Camera.main.transform.position);
            this.continuee = true;
            base.Invoke("Execute", 1.5f);
        }
        // The cursor is locked at once; Application.Quit follows one second later in Execute.
        if (this.hit.collider.name == "Quit" && !deactivate)
        {
            Screen.lockCursor = true;
            AudioSource.PlayClipAtPoint(this.clickButton, Camera.main.transform.position);
            this.quitgame = true;
            base.Invoke("Execute", 1f);
        }
        if (this.hit.collider.name == "Options" && !deactivate)
        {
            AudioSource.PlayClipAtPoint(this.clickButton, Camera.main.transform.position);
            options = true;
            deactivate = true;
            base.Invoke("Execute", 0f);
        }
        if (this.hit.collider.name == "Credits" && !deactivate)
        {
            deactivate = true;
            AudioSource.PlayClipAtPoint(this.clickButton, Camera.main.transform.position);
            base.Invoke("ToCreditsScene", 1f);
        }
    }

    private void ToCreditsScene()
    {
        Application.LoadLevel("Credits");
    }

    private void Execute()
    {
        if (this.continuee)
        {
            GameObject loadingScreenObject = GameObject.Find("LoadingScreen");
            LoadingScreen loadingScreen = loadingScreenObject.gameObject.GetComponent<LoadingScreen>();
            loadingScreen.ActivateLoadingScreen();
            Camera menuCamera = this.MyCamera.GetComponent<Camera>();
            menuCamera.enabled = false;
            UnityEngine.Object.Destroy(this.MainMenuCamera);
            // Each chapter accepts only its own checkpoint range, and neighbouring ranges share
            // their boundary values: chapter 1 takes 0–2, chapter 2 takes 2–4, chapter 3 takes
            // 4–7, chapter 4 takes 7–11 and chapter 5 takes 11–14. For example, chapter 3 with
            // checkpoint 5 loads Act1_3, while chapter 3 with checkpoint 9 matches no branch and
            // loads no level.
            if (this.chapter_number == 1)
            {
                if (this.checkpoint_number_Saved == 0 || this.checkpoint_number_Saved == 1 || this.checkpoint_number_Saved == 2)
                {
                    Application.LoadLevel("Act1_1");
                }
            }
            else if (this.chapter_number == 2)
            {
                if (this.checkpoint_number_Saved == 2 || this.checkpoint_number_Saved == 3 || this.checkpoint_number_Saved == 4)
                {
                    Application.LoadLevel("Act1_2");
                }
            }
            else if (this.chapter_number == 3)
            {
                if (this.checkpoint_number_Saved == 4 || this.checkpoint_number_Saved == 5 || this.checkpoint_number_Saved == 6 || this.checkpoint_number_Saved == 7)
                {
                    Application.LoadLevel("Act1_3");
                }
            }
            else if (this.chapter_number == 4)
            {
                if (this.checkpoint_number_Saved == 7 || this.checkpoint_number_Saved == 8 || this.checkpoint_number_Saved == 9 || this.checkpoint_number_Saved == 10 || this.checkpoint_number_Saved == 11)
                {
                    Application.LoadLevel("Act1_4");
                }
            }
            else if (this.chapter_number == 5 && (this.checkpoint_number_Saved == 11 || this.checkpoint_number_Saved == 12 || this.checkpoint_number_Saved == 13 || this.checkpoint_number_Saved == 14))
            {
                Application.LoadLevel("Act1_5");
            }
            // Application.LoadLevel returns normally, so the current quality level is still stored
            // under "QualityLevel" whichever branch ran.
            int qualityLevel = QualitySettings.GetQualityLevel();
            PlayerPrefs.SetInt("QualityLevel", qualityLevel);
        }
        if (this.quitgame)
        {
            Application.Quit();
        }
        // options is static and only the Options button sets it; Start resets it.
        if (options)
        {
            NGUITools.SetActive(this.pauseMenu.gameObject, true);
            NGUITools.SetActive(this.messageMain.gameObject, false);
        }
    }

    private GameObject GetClickedGameObject()
    {
        // The ray runs from the mouse position through MyCamera with no distance limit, and a hit
        // is copied into the hit field as a side effect.
        Ray ray = this.MyCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out this.hit))
        {
            return this.hit.transform.gameObject;
        }
        return null;
    }
}
