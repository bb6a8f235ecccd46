using UnityEngine;

public class LightIntensity : MonoBehaviour {

    public float duration = 1.9f;

    // Use this for initialization
    void Start()
    {
        // Overwritten by the first Update, which yields 1 at time zero.
        light.intensity = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // With duration 1.9, phi reaches pi after 3.8 seconds; intensity cycles from 1 to 0 and
        // back with a 7.6 second period.
        float phi = Time.time / duration * 0.5f * Mathf.PI;
        // Maps cosine from -1..1 to 0..1.
        float amplitude = Mathf.Cos(phi) * 0.5f + 0.5f;
        light.intensity = amplitude;
    }
}
