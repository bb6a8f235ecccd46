/*
 * Fires one plasma bolt each time other code sets the static canFire flag. The bolt spawns at the
 * object named Gun, aimed along FPSCamera, and canFire is cleared right after.
 */
using System;
using UnityEngine;

public class PlasmaEffects : MonoBehaviour
{
	public GameObject plasmaBolt;

	public GameObject FPSCamera;

	public float plasmaShotPower;

	public GameObject fireTransform;

	private CharacterController cc;

	public PlasmaEffects.Gun selectedGun;

	public static bool canFire = false;

	public static bool canShoot;

	private void Start()
	{
		this.cc = base.GetComponent<CharacterController>();
		this.fireTransform = GameObject.Find("Gun");
		this.FPSCamera = GameObject.Find("FPSCamera");
	}

	private void Update()
	{
		if (canFire)
		{
			// The spawn point is shifted by the controller's movement for this frame, and the bolt
			// adds that velocity. For example, power 20 while moving forward at 5 gives 25 units
			// per second.
			GameObject bolt = UnityEngine.Object.Instantiate(this.plasmaBolt, this.fireTransform.transform.position + this.cc.velocity * Time.deltaTime, this.FPSCamera.transform.rotation) as GameObject;
			bolt.rigidbody.velocity = this.FPSCamera.transform.forward * this.plasmaShotPower + this.cc.velocity;
			canFire = false;
		}
	}

	[Serializable]
	public enum Gun
	{
		PlasmaBolt
	}
}
