/*
 * When the object named name_to_compare enters this trigger, detaches it from its
 * AttachOnCollision_QR2 parent, tweens it onto this slot, and deactivates this object so it cannot
 * fire again.
 */
using DG.Tweening;
using UnityEngine;

public class DoorDrop : MonoBehaviour
{
    public string name_to_compare;
    Vector3[] path = new Vector3[2];

    public Level1 level;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == name_to_compare)
        {
            other.GetComponentInParent<AttachOnCollision_QR2>().Detach();
            path[0].x = transform.position.x;
            path[0].z = transform.position.z;
            // The first waypoint is directly above the slot at the entering object's height plus
            // 0.2, so the object rises slightly before it drops into place.
            path[0].y = other.transform.position.y + 0.2f;
            path[1] = transform.position;

            other.transform.DOPath(path, 0.5f, PathType.CatmullRom).OnComplete(() =>
            {
            });
            gameObject.SetActive(false);
        }
    }
}
