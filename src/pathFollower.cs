/*
 * Moves the object through the path points in a loop at speed units per second. It faces each
 * target, moves on once within reachDistance, and wraps from the last point to the first.
 */
using UnityEngine;

public class pathFollower : MonoBehaviour {

    public Transform[] path;
    public float speed;

    [HideInInspector]
    public float reachDistance = 0.5f;
    public float run_speed = 3f;

    private int currentPoint=0;

    private Vector3 dir;



	// Use this for initialization
	void Start ()
    {

        // Start overwrites any inspector values with 2 and 15.
        run_speed = 2;
        speed = 15;
	}
	
	// Update is called once per frame
	void Update () {

        dir = path[currentPoint].position - transform.position;



        transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);
        transform.LookAt(path[currentPoint]);

        if (dir.magnitude < reachDistance)
        {
            currentPoint += 1;
        }

        if (currentPoint >= path.Length)
        {
            currentPoint = 0;
        }



    }


}
