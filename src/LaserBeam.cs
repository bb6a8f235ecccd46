using UnityEngine;

public class LaserBeam : MonoBehaviour {

	public GameObject laserBeam;
	public GameObject laserSight;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Polls the static flag each frame so the beam and sight mirror the trap state.
		if(ConstructTrap.playBeamSound == true)
		{
			laserBeam.SetActive(true);
			laserSight.SetActive(true);
			
		}
		else if(ConstructTrap.playBeamSound == false)
		{
            laserBeam.SetActive(false);
            laserSight.SetActive(false);
		}
	}
}
