/*
 * Plays the scryOut clip once when the player enters this trigger, then destroys its own object
 * two seconds later. Setting playThis to 0 makes the trigger ignore entries during that wait.
 */
using System;
using System.Collections;
using UnityEngine;

public class ScryOutSound : MonoBehaviour
{
    public AudioClip scryOut;

    private int playThis;

    private void Start()
    {
        this.playThis = 1;
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && this.playThis == 1)
        {
            base.StartCoroutine(Activate());
        }
    }

    private IEnumerator Activate()
    {
        AudioSource.PlayClipAtPoint(this.scryOut, base.transform.position, 1f);
        this.playThis = 0;
        yield return new WaitForSeconds(2f);
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
