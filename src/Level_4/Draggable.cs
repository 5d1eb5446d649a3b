/*
 * Lets a UI image be dragged onto a drop area. The static picked field tells Level4.OnDrop which
 * item was dropped, a destination marker shows while dragging, and the image always snaps back to
 * its start when the drag ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using UnityEngine.EventSystems;
using DG.Tweening;
namespace Level_4
{
    public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public static GameObject picked;
        RectTransform trans;
        Vector3 startpos;
        Image image;
        public RectTransform follower;
        public float followpseed = 2;
        public GameObject destination,afterthis;
        void Start()
        {
            trans = GetComponent<RectTransform>();
            startpos = trans.anchoredPosition;
            image = GetComponent<Image>();
        }
        
        void Update()
        {
            if (follower)
            {

                // Each frame the follower covers deltaTime × followpseed of the remaining gap; at
                // 60 fps and speed 2, that is one thirtieth.
                follower.position = Vector3.Lerp(follower.position, trans.position, Time.deltaTime * followpseed);
            }
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            picked = gameObject;
            destination.SetActive(true);
            transform.position = eventData.position;
            // Turning off raycasts lets the pointer hit the drop area beneath instead of this
            // image. Unity sends OnDrop before OnEndDrag, so picked is still set when the drop is
            // handled.
            image.raycastTarget = false;
        }
        public void OnDrag(PointerEventData eventData)
        {
            transform.position = eventData.position;
        }
        public void OnEndDrag(PointerEventData eventData)
        {
            destination.SetActive(false);
            trans.anchoredPosition = startpos;
            image.raycastTarget = true;
        }
        public void AfterDrop()
        {
            if (afterthis)
            afterthis.SetActive(true);
        }
    }
}
