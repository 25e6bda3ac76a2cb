/*
 * Breaks objects tagged Object that enter this trigger: the object is destroyed, every breakDust
 * system plays, a crack sound plays when Sound is 1, and the level handler is told of the hit.
 */
using UnityEngine;

public class RollerTriggerCollider : MonoBehaviour {

	// Use this for initialization
    public ParticleSystem[] breakDust;
    public GameObject levelHandeller;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Object")
        {
            Destroy(other.gameObject);
            for (int c = 0; c < breakDust.Length; c++)
            {
                breakDust[c].Play();
            }
            if (PlayerPrefs.GetInt("Sound") == 1)
            { GameObject.Find("WoodCrackSound").GetComponent<AudioSource>().Play(); }
            levelHandeller.GetComponent<level_handelling>().ObjectHitting();
        }
    }
}
