/*
 * Forwards each UI drop on this object to Level4.instance.OnDrop.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Level_4
{
    public class DropArea : MonoBehaviour, IDropHandler
    {



        public void OnDrop(PointerEventData eventData)
        {
            Level4.instance.OnDrop(eventData);
        }

    }
}
