using UnityEngine;

public class destroyObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Removes objects tagged with a lowercase "object" one second after they collide with this
    /// one.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("object"))
        {
            Destroy(col.gameObject,1f);
        }
    }
}
