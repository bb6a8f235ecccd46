/*
 * Hides doors already passed when a scene loads from a checkpoint. Checkpoint 5 hides door 1, 6
 * hides doors 1–3, and 7 or above also hides doors 4–7 and the force field.
 */
using UnityEngine;

public class ResetDoors : MonoBehaviour {
	public GameObject door1;
	public GameObject door2;
	public GameObject door3;
	public GameObject door4;
	public GameObject door5;
	public GameObject door6;
	public GameObject door7;
	public GameObject forcefield;

	// Use this for initialization
	void Start () {
		
		if(StartGame.Checkpoint == 5){
			door1.SetActive(false);
			
		}else if(StartGame.Checkpoint >= 6){
			door1.SetActive(false);
			door2.SetActive(false);
			door3.SetActive(false);
			
			if(StartGame.Checkpoint >= 7){
			door4.SetActive(false);
			door5.SetActive(false);
			door6.SetActive(false);
			door7.SetActive(false);
			forcefield.SetActive(false);
			}
		}
	}
	
	
	
	//Update is called once per frame
	void Update () {
	
	}
	
}
