/*
 * Fills a row of pillar slots. Each object with otherTag that enters is detached from the rope,
 * reparented to the next slot's parent and flown into place, and the pick arrow moves 2 units
 * above the next Pickable object. After the last slot the trigger shuts off and Level13 is told.
 */
using UnityEngine;
using DG.Tweening;
using Sirenix.OdinInspector;

namespace Level_13
{
    public class LoadPillars : MonoBehaviour
    {
        public string otherTag = "Picked";
        public Transform[] pos;
        Vector3[] path = new Vector3[2];
        int count;
        public GameObject pickarrow, droparrow;
        Vector3 arrowpos;
        GameObject pickable;
        public AttachOnCollision_QR2 rope;
        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                droparrow.SetActive(false);
                pickable = null;
                pickable = GameObject.FindGameObjectWithTag("Pickable");
                if (pickable)
                {
                pickarrow.SetActive(true);
                arrowpos = pickable.transform.position;
                arrowpos.y += 2;
                pickarrow.transform.position = arrowpos;
                }
                rope.Detach();
                print(rope.name);
                other.transform.SetParent(pos[count].parent);
                // The local path rises 3 units over the slot, then drops in: a slot at (2, 0, 5)
                // gives (2, 3, 5), then (2, 0, 5).
                path[0] = pos[count].localPosition; path[0].y += 3;
                path[1] = pos[count].localPosition;
                other.transform.DOLocalPath(path, .5f, DG.Tweening.PathType.CatmullRom, PathMode.Full3D, 10, null);
                    other.transform.DOLocalRotate(pos[count].localEulerAngles, .5f);
                count++;
                GameManager.instance.Percentage();
                // Disabling the collider keeps count from indexing past the end of pos.
                if (count >= pos.Length)
                {
                    GetComponent<BoxCollider>().enabled=false;
                    Level13.instance.PillarPlaced();
                }
            }
        }
    }
}
