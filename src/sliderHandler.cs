/*
 * Each frame, turns an excavator body and one of its parts from two UI sliders. The horizontal
 * slider sets the body's yaw in degrees, and the vertical slider sets the part's Z angle.
 */
using UnityEngine;
using UnityEngine.UI;

public class sliderHandler : MonoBehaviour
{

    public GameObject excavatorBody;
    public GameObject excavatorLiver;
    public Slider horSlider;
    public Slider verSlider;

    float horSliderVal;
    float verSliderVal;

    void Start()
    {
        // Both sliders start at 0, so the body begins at zero yaw and the part at zero Z angle.
        horSlider.value = 0;
        verSlider.value = 0;
        horSliderVal = horSlider.value;
        verSliderVal = verSlider.value;

        excavatorBody.GetComponent<Transform>().rotation = Quaternion.Euler(excavatorBody.transform.rotation.x, horSliderVal, excavatorBody.transform.rotation.z);
        excavatorLiver.GetComponent<Transform>().rotation = Quaternion.Euler(excavatorLiver.transform.rotation.x, excavatorLiver.transform.rotation.y, verSliderVal);

    }

    void Update()
    {
        horSliderVal = horSlider.value;
        verSliderVal = verSlider.value;

        excavatorBody.GetComponent<Transform>().rotation = Quaternion.Euler(excavatorBody.transform.rotation.x, horSliderVal, excavatorBody.transform.rotation.z);
        // The part's yaw also includes the horizontal slider value, so it turns along with the
        // body.
        excavatorLiver.GetComponent<Transform>().rotation = Quaternion.Euler(excavatorLiver.transform.rotation.x + excavatorBody.transform.rotation.x, excavatorLiver.transform.rotation.y + horSliderVal, verSliderVal);
    }
}
