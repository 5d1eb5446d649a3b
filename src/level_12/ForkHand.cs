/*
 * When an object tagged as pickable enters, it is retagged "Picked" so it cannot trigger again. It
 * is then reparented beside pos and tweened into pos's local position and rotation over one
 * second, and Level12 is notified.
 */
using DG.Tweening;
using UnityEngine;

namespace level_12
{
    public class ForkHand : MonoBehaviour
    {
        public Transform pos;
        public string pickable = "Pickable";

        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(pickable))
            {
                other.tag = "Picked";
                // Parenting to pos.parent puts the object in the same local space as pos, so the
                // next two tweens land on pos itself.
                other.transform.SetParent(pos.parent);
                other.transform.DOLocalMove(pos.localPosition, 1);
                other.transform.DOLocalRotate(pos.localEulerAngles, 1);
                Level12.instance.Picked();
            }
        }
    }
}
