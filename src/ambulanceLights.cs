/*
 * Flashes three lights in turn, blue, then red, then white, with each shown for 0.2 seconds. Each
 * step schedules the next with Invoke, so the cycle repeats every 0.6 seconds with one light on at
 * a time.
 */
using UnityEngine;

public class ambulanceLights : MonoBehaviour {
    public GameObject redLight;
    public GameObject blueLight;
    public GameObject whiteLight;
    public GameObject ambulance;
    void Start () {
        redLight.SetActive(false);
        whiteLight.SetActive(false);
        blueLight.SetActive(false);
        Invoke("BlueLight", 0.2f);
    }
    void BlueLight()
    {
        blueLight.SetActive(true);
        whiteLight.SetActive(false);
        redLight.SetActive(false);
        Invoke("RedLight", 0.2f);
    }
    void RedLight()
    {
        blueLight.SetActive(false);
        whiteLight.SetActive(false);
        redLight.SetActive(true);
        Invoke("WhiteLight", 0.2f);
    }
    void WhiteLight()
    {
        blueLight.SetActive(false);
        whiteLight.SetActive(true);
        redLight.SetActive(false);
        Invoke("BlueLight", 0.2f);
    }
}
