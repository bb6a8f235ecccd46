using UnityEngine;
using ParticlePlayground;

/// <summary>
/// Starts Particle Playground emission every time this object is enabled.
/// </summary>
public class ParticlePlaygroundOnEnable : MonoBehaviour
{

	ParticlePlayground.PlaygroundParticlesC particle;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	void OnEnable()
	{
		// The component is fetched again on each enable; the object must have
		// PlaygroundParticlesC.
		particle = gameObject.GetComponent<ParticlePlayground.PlaygroundParticlesC>();
		particle.emit=true;
	}
}
