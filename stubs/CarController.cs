// Stand-in for the car controller plug-in: the fields that GameManager sets, as plain data. No
// physics; the start drives the car's triggers and crashes by command.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
    public WheelType _wheelTypeChoise;

    public enum WheelType
    {
        RWD,
        AWD
    }
}

public class RCCCarCamera : MonoBehaviour
{
}
