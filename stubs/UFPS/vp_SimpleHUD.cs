// Stand-in for UFPS's vp_SimpleHUD with the game's additions: the HUD message, camera shake and shock.
using UnityEngine;

public class vp_SimpleHUD : MonoBehaviour
{
	public string message;		// the message the HUD shows now
	public int shakeCount;		// camera shakes played
	public int shockCount;		// shocks played

	public void PassOutsideMessage(string text)
	{
		message = text;
		Debug.Log(text);
	}

	public void Shake()
	{
		shakeCount++;
	}

	public void Shock()
	{
		shockCount++;
	}
}
