/*
 * Plays the opening logo sequence once per session, then shows the title; pressing Escape skips
 * straight to the title. Start hides everything, then either starts the LogoShow coroutine or,
 * when the static flag shows the logos have already played, shows the title at once. The coroutine
 * fades one logo in and out, then the other, and finally removes the intro objects. Update's skip
 * stops the coroutine and does the same removal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LogoShowcase : MonoBehaviour
    {
    public GameObject label;
    public GameObject cube;
    public GameObject bulkyLogo;
    public GameObject welveriaLogo;
    public GameObject title;
    
    Color color1;
    Color color2;

    public UIWidget widget1;
    public UIWidget widget2;

    /// <summary>
    /// This is static, so it keeps its value when the scene loads again. LogoShow clears it as its
    /// first step, so a later visit shows the title directly.
    /// </summary>
    public static bool canShowLogos = true;
	// Use this for initialization
	void Start ()
        {
        title.SetActive(false);

        label.SetActive (false);

        widget1.alpha = 0;
        widget2.alpha = 0;

        cube.SetActive (false);
        
        if(canShowLogos == true)
            {
            StartCoroutine(LogoShow());
            }
        else
            {
            title.SetActive(true);
            }
		}
    
    void Update ()
        {
        if(Input.GetKeyUp(KeyCode.Escape))
            {
            // The sequence is stopped too, so it touches none of the logos destroyed here.
            StopAllCoroutines();

            if(label != null)
            Destroy (label.gameObject);

            if(cube != null)
            cube.SetActive (false);

            if(bulkyLogo != null)
            Destroy (bulkyLogo.gameObject);

            if(welveriaLogo != null)
            Destroy (welveriaLogo.gameObject);

            title.SetActive(true);
            }
        }

	/// <summary>
	/// The timeline is a 1-second wait, then 2 seconds of fade-in and 2 seconds of fade-out for
	/// each logo. The title therefore appears about 9 seconds after start (1 + 2 + 2 + 2 + 2).
	/// </summary>
	IEnumerator LogoShow ()
        { 
        canShowLogos = false;

        cube.SetActive (true);
        label.SetActive (true);
        
        yield return new WaitForSeconds (1);
        TweenAlpha.Begin(welveriaLogo.gameObject, 2, 1);
        yield return new WaitForSeconds (2);

        TweenAlpha.Begin(welveriaLogo.gameObject, 2, 0);
        yield return new WaitForSeconds (2);
        TweenAlpha.Begin(bulkyLogo.gameObject, 2, 1);
        yield return new WaitForSeconds (2);

        TweenAlpha.Begin(bulkyLogo.gameObject, 2, 0);
        yield return new WaitForSeconds (2);

        title.SetActive(true);

        // Checked for null as in Update's skip, which stops this sequence before destroying them.
        if(label != null)
        Destroy (label.gameObject);

        if(cube != null)
        cube.SetActive (false);

        if(bulkyLogo != null)
        Destroy (bulkyLogo.gameObject);

        if(welveriaLogo != null)
        Destroy (welveriaLogo.gameObject);
        yield return null;
        }
    }
