// Stands in for the helicopter asset. Plain stand-in: it holds the fields the game switches off.
using UnityEngine;

public class ControlPanel : MonoBehaviour
{
    public bool cancontrol = true;
}

public class HelicopterController : MonoBehaviour
{
    public AudioSource HelicopterSound;
}
