/*
 * Places crane-carried objects in sequence. Each otherTag object that enters is detached from the
 * rope and snapped onto this area over half a second, and the area then jumps to the next pos
 * entry. Meanwhile the pick arrow moves 2 units above the next Pickable object, and that object's
 * collider is turned on.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using DG.Tweening;

namespace Level_5
{
    public class DropArea : MonoBehaviour
    {
        public string otherTag = "Picked";
        public Transform[] pos;
        int count;
        public GameObject pickarrow, droparrow;
        Vector3 arrowpos;
        GameObject pickable;
        public AttachOnCollision_QR2 rope;
        void OnTriggerEnter(Collider other)
        {print("Triigerenter");
            if (other.CompareTag(otherTag))
            {
                droparrow.SetActive(false);
                // Turning off the placed object's collider stops it re-triggering.
                other.GetComponent<BoxCollider>().enabled=false;
                pickable = null;
                pickable = GameObject.FindGameObjectWithTag("Pickable");
                if (pickable)
                {
                    pickarrow.SetActive(true);
                arrowpos = pickable.transform.position;
                arrowpos.y += 2;
                pickarrow.transform.position = arrowpos;
                   pickable.GetComponent<BoxCollider>().enabled=true;

                }
                rope.Detach();
                other.tag = "Picked";
                other.transform.DOMove(transform.position, .5f);
                other.transform.DOLocalRotateQuaternion(transform.rotation, .5f);
                count++;
                // The area begins at its scene position; with three entries it moves to pos[1],
                // then to pos[2], then stays.
                if (count < pos.Length)
                {
                    transform.position = pos[count].position;

                }
                GameManager.instance.Percentage();
            }
        }
    }
}
