/*
 * When the object named name_to_compare enters this trigger while the slot's mesh is visible,
 * detaches it from its AttachOnCollision_QR2 parent, tweens it onto this slot, then hides the
 * mesh.
 */
using DG.Tweening;
using UnityEngine;

public class EngineDrop : MonoBehaviour
{
    public string name_to_compare;
    Vector3[] path = new Vector3[2];

    public Level1 level;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == name_to_compare && GetComponent<MeshRenderer>().enabled)
        {
            other.GetComponentInParent<AttachOnCollision_QR2>().Detach();
            path[0].x = transform.position.x;
            path[0].z = transform.position.z;
            // Unlike the door slot, the first waypoint keeps the entering object's own height, so
            // it slides over level before the curve descends to the slot.
            path[0].y = other.transform.position.y;
            path[1] = transform.position;

            // The two waypoints are joined by a Catmull-Rom curve that takes 0.5 seconds.
            other.transform.DOPath(path, 0.5f, PathType.CatmullRom).OnComplete(() =>
            {
            });
            // Hiding only the renderer leaves this trigger active; the hidden renderer makes it
            // ignore later entries.
            GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
