using UnityEngine;

public class TestSit : MonoBehaviour {

 
     public Transform target;
     public float speed;
 
     void Update () {
         // Move our position a step closer to the target.
         var step =  speed * Time.deltaTime; // calculate distance to move
         // MoveTowards never overshoots the target, so the object stops on it.
         transform.position = Vector3.MoveTowards(transform.position, target.position, step);
     }
}
