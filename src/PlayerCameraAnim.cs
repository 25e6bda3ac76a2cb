using UnityEngine;

/// <summary>
/// Glides the camera toward EndPointRef for 4 seconds, then snaps it back to where it started and
/// stays there.
/// </summary>
public class PlayerCameraAnim : MonoBehaviour {
	public Transform EndPointRef;
	private Vector3 cameraAnim;
	private Vector3 TargetPlayer;
    private Vector3 initialPos;
	// Use this for initialization
	void Start () {
        TargetPlayer = EndPointRef.position;
        initialPos = transform.position;
        Invoke("resetCam", 4f);
	}
	
	// Update is called once per frame
	void Update () {
	 // Moves at most 0.1 units per frame, so the speed depends on the frame rate.
	 cameraAnim = Vector3.MoveTowards (transform.position, TargetPlayer,0.1f);
		transform.position = cameraAnim;
	}

    void resetCam()
    {
        transform.position = initialPos;
        enabled = false;
    }
}
