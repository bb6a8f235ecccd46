/*
 * Snaps up to four vp_MovingPlatform objects back to waypoint 0. ResetPlatfs saves each platform's
 * speed, raises it to 100 and sends the platform home. ResetSpeeds runs one second later and
 * restores the saved speeds. The saved speeds live in fields shared by both methods, so they hold
 * only until the next ResetPlatfs. Null platforms are skipped in both.
 */
using UnityEngine;

public class ResetPlatforms : MonoBehaviour
{
    public GameObject platform1;

    public GameObject platform2;

    public GameObject platform3;

    public GameObject platform4;

    private float platform1_speed;

    private float platform2_speed;

    private float platform3_speed;

    private float platform4_speed;

    private void Start()
    {
        // Finding by name replaces any inspector values for the first two platforms, while
        // platform3 and platform4 keep theirs. If no object has the name, the field becomes null
        // and that platform is skipped.
        this.platform1 = GameObject.Find("Train_Platform");
        this.platform2 = GameObject.Find("Lift_Platform");
    }

    private void Update()
    {
    }

    public void ResetPlatfs()
    {
        // A reset still pending is finished first, so the speeds saved below are the original ones.
        if (base.IsInvoking("ResetSpeeds"))
        {
            base.CancelInvoke("ResetSpeeds");
            this.ResetSpeeds();
        }
        if (this.platform1 != null)
        {
            vp_MovingPlatform movingPlatform1 = this.platform1.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            // Example: a platform at speed 3 runs at 100 for one second and then returns to 3.
            this.platform1_speed = movingPlatform1.MoveSpeed;
            movingPlatform1.MoveSpeed = 100f;
            movingPlatform1.GoTo(0);
            // Each present platform schedules its own call, so up to four ResetSpeeds runs land
            // together. Each run restores every platform, so the extra runs only repeat the same
            // values.
            base.Invoke("ResetSpeeds", 1f);
        }
        if (this.platform2 != null)
        {
            vp_MovingPlatform movingPlatform2 = this.platform2.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            this.platform2_speed = movingPlatform2.MoveSpeed;
            movingPlatform2.GoTo(0);
            movingPlatform2.MoveSpeed = 100f;
            base.Invoke("ResetSpeeds", 1f);
        }
        if (this.platform3 != null)
        {
            vp_MovingPlatform movingPlatform3 = this.platform3.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            this.platform3_speed = movingPlatform3.MoveSpeed;
            movingPlatform3.MoveSpeed = 100f;
            movingPlatform3.GoTo(0);
            base.Invoke("ResetSpeeds", 1f);
        }
        if (this.platform4 != null)
        {
            vp_MovingPlatform movingPlatform4 = this.platform4.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            this.platform4_speed = movingPlatform4.MoveSpeed;
            movingPlatform4.MoveSpeed = 100f;
            movingPlatform4.GoTo(0);
            base.Invoke("ResetSpeeds", 1f);
        }
    }

    /// <summary>
    /// Gives each platform back the speed that ResetPlatfs saved.
    /// </summary>
    public void ResetSpeeds()
    {
        if (this.platform1 != null)
        {
            // Only the speed is restored; the platforms stay where GoTo(0) sent them.
            vp_MovingPlatform movingPlatform1 = this.platform1.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            movingPlatform1.MoveSpeed = this.platform1_speed;
        }
        if (this.platform2 != null)
        {
            vp_MovingPlatform movingPlatform2 = this.platform2.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            movingPlatform2.MoveSpeed = this.platform2_speed;
        }
        if (this.platform3 != null)
        {
            vp_MovingPlatform movingPlatform3 = this.platform3.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            movingPlatform3.MoveSpeed = this.platform3_speed;
        }
        if (this.platform4 != null)
        {
            vp_MovingPlatform movingPlatform4 = this.platform4.GetComponent(typeof(vp_MovingPlatform)) as vp_MovingPlatform;
            movingPlatform4.MoveSpeed = this.platform4_speed;
        }
    }
}
