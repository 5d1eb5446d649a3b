// Stands in for the vehicle physics asset. Plain stand-in with no driving physics: the host moves
// vehicles, and these classes only hold the inputs the game writes.
using System;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public bool AIController;
    public float gasInput, brakeInput, steerInput, handbrakeInput, boostInput;

    public static event Action<RCC_CarControllerV3> OnRCCPlayerSpawned;

    // Raised for every vehicle, AI ones included; listeners filter.
    void Start()
    {
        if (OnRCCPlayerSpawned != null)
        {
            OnRCCPlayerSpawned(this);
        }
    }
}

public class RCC_Settings
{
    public static RCC_Settings Instance { get; } = new RCC_Settings();
}

public class RCC_UIController : MonoBehaviour
{
    public float input;
}

public class RCC_UISteeringWheelController : MonoBehaviour
{
}

public class RTCTankController : MonoBehaviour
{
    public bool canControl = true;
    public float gasInput, brakeInput, steerInput;
}
