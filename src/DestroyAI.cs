using UnityEngine;

public class DestroyAI : MonoBehaviour {
    
    // PURPOSE: Time to fade out gameobject
    public float timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // PURPOSE: Tag the body as dead and remove it once the timer runs out
    public void Destroy()
    {
        // The tag changes immediately, and the object is removed after timer seconds.
        Invoke("DestroyTheAIBody", timer);
        gameObject.tag = "DeadHulk";
    }
    public void DestroyTheAIBody()
    {
        Destroy(gameObject);
    }
}
