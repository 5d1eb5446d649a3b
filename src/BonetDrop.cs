using DG.Tweening;
using UnityEngine;

public class BonetDrop : MonoBehaviour
{
    public string name_to_compare;
    Vector3[] path = new Vector3[2];

    public Level1 level;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == name_to_compare && GetComponent<MeshRenderer>().enabled)
        {
            // The part is released from the rope first, then eased over 0.5 seconds from 0.2 above
            // its current height to this slot.
            other.GetComponentInParent<AttachOnCollision_QR2>().Detach();
            path[0].x = transform.position.x;
            path[0].z = transform.position.z;
            path[0].y = other.transform.position.y + 0.2f;
            path[1] = transform.position;

            other.transform.DOPath(path, 0.5f, PathType.CatmullRom).OnComplete(() =>
            {
            });
            // Only the renderer is hidden: this trigger stays active, but a filled slot takes no
            // more entries.
            GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
