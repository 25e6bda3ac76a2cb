// Plain stand-ins of two asset-store packages that src/ names: DOTween (only named in `using`
// lines) and the car-controller asset's scripts, as MonoBehaviours with the fields src/ sets.
// Nothing drives a car here: the host's contacts stand for where a car goes.
using UnityEngine;

namespace DG.Tweening { }

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
}

public class RCCCarCamera : MonoBehaviour
{
    public float distance, height, heightOffset;
    public Transform playerCar;
}
