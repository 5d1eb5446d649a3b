/*
 * Holds a serialized UnityEvent, exposed through the On_Trigger_Enter property, that can be wired
 * in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;
namespace Level_6
{
public class DropArea : MonoBehaviour
{
    [Tooltip("Event fires OnTriggerEnter")]
    [SerializeField]
    private _OnTriggerEnter m_OnTriggerEnter = new _OnTriggerEnter();
    public _OnTriggerEnter On_Trigger_Enter
    {
        get { return m_OnTriggerEnter; }
        set { m_OnTriggerEnter = value; }
    }

    void OnTriggerEnter(Collider other)
    {

    }
    /// <summary>
    /// Serializable lets Unity store this subclass in the field above.
    /// </summary>
    [System.Serializable]
    public class _OnTriggerEnter : UnityEvent
    {
    }
}
}
