/*
 * One second after the scene starts, a saved checkpoint of 9 or higher hides the barrier and swaps
 * both doors from closed to open.
 */
using UnityEngine;

public class AfterLoadCh4 : MonoBehaviour {
	public GameObject barrier;
	public GameObject doorAopen;
	public GameObject doorBopen;
	public GameObject doorAclosed;
	public GameObject doorBclosed;

	
	// Use this for initialization
	void Start () {
		
	Invoke("Search", 1);
	
	
	}
	public void Search (){
		if(StartGame.Checkpoint >= 9){
		barrier.SetActive(false);
		doorBopen.SetActive(true);
		doorBclosed.SetActive(false);
		doorAopen.SetActive(true);
		doorAclosed.SetActive(false);
		
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
