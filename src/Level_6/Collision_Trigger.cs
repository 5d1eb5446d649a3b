using UnityEngine;
using UnityEngine.Events;
namespace Level_6
{
/// <summary>
/// Remembers the last collider to enter it, then fires its event, which the scene wires to
/// Level6.Event.
/// </summary>
public class Collision_Trigger : MonoBehaviour
{
    public static Collision_Trigger instance;
    public Collider ontriggerenter;

    [Tooltip("Event fires OnTriggerEnter")]
    [SerializeField]
    private _OnTriggerEnter m_OnTriggerEnter = new _OnTriggerEnter();
    public _OnTriggerEnter On_Trigger_Enter
    {
        get { return m_OnTriggerEnter; }
        set { m_OnTriggerEnter = value; }
    }

    /// <summary>
    /// instance and ontriggerenter are set before the event fires, so its listeners can read them.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        instance = this;
        ontriggerenter = other;
        m_OnTriggerEnter.Invoke();
    }
    [System.Serializable]
    public class _OnTriggerEnter : UnityEvent
    {
    }
}
}
