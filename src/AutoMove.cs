/*
 * Drives the object tagged AutoCar forward along its own z axis each frame and spins the four
 * wheel objects named FL, FR, RL and RR about their x axes. Speed and wheel spin climb by fixed
 * steps per frame up to a cap, and the cap itself rises in timed steps after the level loads.
 */
using UnityEngine;

public class AutoMove : MonoBehaviour
{
    Transform fl, fr, rl, rr,autoCar,rotateWheel;
    float autoSpeed;
    float maxautospeed;
    float rotateSpeed;
    float speedUpTime;

	// Use this for initialization
	void Start () {
        // Time since level load at which the speed cap next rises; each rise pushes it 2.5 s
        // later.
        speedUpTime = 1.5f;
        autoSpeed = 1f;
        maxautospeed=2f;
        rotateSpeed = 1f;
        autoCar = GameObject.FindGameObjectWithTag("AutoCar").GetComponent<Transform>();
        fl = GameObject.Find("FL").GetComponent<Transform>();
        fr = GameObject.Find("FR").GetComponent<Transform>(); 
        rl = GameObject.Find("RL").GetComponent<Transform>();
        rr = GameObject.Find("RR").GetComponent<Transform>();
    }
	
	// Update is called once per frame
	void Update () {
        autoCar.Translate(0, 0, autoSpeed * Time.deltaTime);
        // Grows by 0.1 each frame while under the cap, so speed can pass the cap by up to 0.1;
        // wheel spin grows twice as fast and is never reduced.
        if (autoSpeed < maxautospeed)
        {
            autoSpeed += 0.1f;
            rotateSpeed += 0.2f;
        }
        // Cap steps: 2 rises to 2.75 after 1.5 s, then 3.5 after 4 s, and so on every 2.5 s; the
        // test runs before the add, so 5.75 becomes 6.5 after 14 s and the cap stops there.
        if(Time.timeSinceLevelLoad>speedUpTime && maxautospeed<6f)
        {
            speedUpTime += 2.5f;
            maxautospeed += 0.75f;
        }
        // Degrees per frame about each wheel's local x axis.
        fl.Rotate(rotateSpeed, 0, 0);
        fr.Rotate(rotateSpeed, 0, 0);
        rl.Rotate(rotateSpeed, 0, 0);
        rr.Rotate(rotateSpeed, 0, 0);

        GameObject.Find("FL").GetComponent<Transform>().rotation = fl.rotation;
        GameObject.Find("FR").GetComponent<Transform>().rotation = fr.rotation;
        GameObject.Find("RL").GetComponent<Transform>().rotation = rl.rotation;
        GameObject.Find("RR").GetComponent<Transform>().rotation = rr.rotation;
    }
}
