using UnityEngine;

/// <summary>
/// Candle checkpoint. Checkpoints are ordered by checkpointNumber, and StartGame.Checkpoint holds
/// the highest one reached.
/// </summary>
public class Checkpoint : MonoBehaviour {
    // PURPOSE: Turn on checkpoint visual light
    public GameObject           candle1_lit;
    public GameObject           candle2_lit;

    // PURPOSE: Turn off checkpoint visuals
    public GameObject           candle1;
    public GameObject           candle2;

    // PURPOSE: Audio to ignite torches
    public AudioClip            fire_ignite;

    // PURPOSE: Saving scripts to tell what number we are at for respawn
    public int                  checkpointNumber;
    public GameObject           saveCheckpoint;
    public static float currentHP;

    // Use this for initialization
    void Start () 
    {
        // Set the visual checkpoint not active
        candle1_lit.SetActive(false);
        candle2_lit.SetActive(false);

        // Test to see if the checkpoint saved
        if( StartGame.Checkpoint >= checkpointNumber )
        {
            // Turn on/off visuals and other establishing processes
            candle1_lit.SetActive(true);
            candle2_lit.SetActive(true);
            candle1.SetActive(false);
            candle2.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update () {
	
    }

    // PURPOSE: On player collisions do what is necessary to check for initialization
    void OnTriggerEnter(Collider other)
    {
        // Check for the player
        if(other.gameObject.tag == "Player" && StartGame.Checkpoint < checkpointNumber )
        {
            // Visual checkpoint IS active
            candle1_lit.SetActive(true);
            // Reached only for a higher-numbered checkpoint, so walking back through an earlier
            // one never lowers the saved number.
            candle2_lit.SetActive(true);
            
            // Turn on/off visuals and other establishing processes
            candle1.SetActive(false);
            candle2.SetActive(false);
            
            // Audio for fire initilize
            AudioSource.PlayClipAtPoint(fire_ignite, transform.position, 1f);

            // Pass non-destroy player the fade in restart position
            var damageHandler = StaticVariableManager.player.GetComponent<vp_DamageHandler>();
            damageHandler.SavePosition();

            // Save HUD message
            var HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
            HUD.PassOutsideMessage("Progress saved!");

            // Save the current health over to the start game
            var health = StaticVariableManager.player.GetComponent<vp_PlayerDamageHandler>();
            // Kept in a static so the value outlives this object, which is destroyed one second
            // after the save.
            currentHP = health.m_CurrentHealth;

            // SAVE-CHECKPOINT
            StartGame.Checkpoint = checkpointNumber;
            // StartGame.Checkpoint is set before Save() so that the new number is the one written.
            GameSave ChangeCheckpointSave = saveCheckpoint.GetComponent<GameSave>();
            ChangeCheckpointSave.Save();

            // Destory gameobject
            Destroy(gameObject, 1);
        }
    }
}
