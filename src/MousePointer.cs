/*
 * Hides the system cursor and draws a texture at the pointer while the cursor is unlocked. When
 * the window regains focus, it relocks the cursor after a short delay, except in scenes 0 and 6
 * and while the journal or options menu is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MousePointer : MonoBehaviour
    {
	public Texture2D cursorImage;
	private bool showOriginal;
	int cursorWidth = 46;
	int cursorHeight = 46;

	void Start ()
        {
        Screen.showCursor = false;
		showOriginal = true;
		}

	void Update ()
        {
		// The drawn cursor follows the lock state every frame: it is shown when unlocked and
		// hidden when locked.
		if(Screen.lockCursor == false)
			{
			showOriginal = true;
			}
		
		else
			{
			showOriginal = false;
			}
		}

	void OnGUI ()
        {
		if (showOriginal == true)
			{
			// GUI coordinates start at the top left, while mousePosition starts at the bottom
			// left, so y is flipped. On a 1080-pixel-high screen, a mouse y of 100 draws at 980,
			// with the texture's top-left corner at the pointer.
			GUI.DrawTexture(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, cursorWidth, cursorHeight), cursorImage);
			}

		else if (showOriginal == false)
			{
			}
        }

	void OnApplicationFocus(bool focus)
        {
		if(focus && Application.loadedLevel != 0 && Application.loadedLevel != 6 && ScryingWeapon.journalOn == false && StartGame.optionsAreOpen == false)
			{
			StartCoroutine(LockCursor());
			}
        }

	IEnumerator LockCursor ()
        {
		// The 0.1-second delay applies the lock after the focus event has been handled, not during
		// it.
		yield return new WaitForSeconds(0.1f);
		Screen.lockCursor = true;
        }
    }
