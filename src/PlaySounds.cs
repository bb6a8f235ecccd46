/*
 * Plays pickup sounds when other code asks, each at this object's position through
 * PlayClipAtPoint, which keeps the sound playing even if this object is removed.
 */
using UnityEngine;

public class PlaySounds : MonoBehaviour
{
    public AudioClip mana_pickup;

    public AudioClip key_pickup;

    public AudioClip souls_pickup;

    public AudioClip bodypart_pickup;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void Mana_Pickup()
    {
        // Mana plays at volume 0.4; the other three pickups play at 0.5.
        AudioSource.PlayClipAtPoint(this.mana_pickup, base.transform.position, 0.4f);
    }

    public void Key_Pickup()
    {
        AudioSource.PlayClipAtPoint(this.key_pickup, base.transform.position, 0.5f);
    }

    public void Souls_Pickup()
    {
        AudioSource.PlayClipAtPoint(this.souls_pickup, base.transform.position, 0.5f);
    }

    public void Gore_Pickup()
    {
        AudioSource.PlayClipAtPoint(this.bodypart_pickup, base.transform.position, 0.5f);
    }
}
