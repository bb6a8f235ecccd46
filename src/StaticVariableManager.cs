/*
 * Holds static game state that other scripts share. Awake registers this object as startManager
 * and finds the player after half a second; Start loads soul, body-part and voiceover values from
 * PlayerPrefs.
 */
using UnityEngine;


public class StaticVariableManager : MonoBehaviour {
	static public int soulNumber;
	static public int bodyParts;
	static public GameObject player;
	static public GameObject startManager;

	static public int manaAugmentorCounter;
	public static int showSvalinn = 0;

	static public int canPlayVoiceover;

	static public bool canCount = false;

	static public int firstAIisDead;
	static public int secondAIisDead;
	static public int thirdAIisDead;
	static public bool startSpawnAI = false;


	 void Awake () {
		Invoke("PickPlayer",0.5f);
		startManager = this.gameObject;
	}
	// Use this for initialization
	void Start () {
		manaAugmentorCounter = 0;
		soulNumber = PlayerPrefs.GetInt("SoulNumber");
		bodyParts = PlayerPrefs.GetInt("BodyNumber");
		canPlayVoiceover = PlayerPrefs.GetInt("CanPlayVoiceovers");

		showSvalinn = 1;

		// Sets time back to normal speed whenever this object starts.
		Time.timeScale = 1;

	}
	
	// Update is called once per frame
	void Update () {


	}

	void PickPlayer() {
		player = GameObject.Find ("AdvancedDemoPlayer(Clone)");
	}
}
