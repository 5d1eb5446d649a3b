/*
 * Each physics step, moves temp onto raypos and casts a ray along temp's forward direction. It
 * also draws the ray in the Scene view. The hit is compared against name, and against whether the
 * rope has picked something up.
 */
using UnityEngine;

public class RaycastChecking : MonoBehaviour
{
    public GameObject raypos;
    public string name;
    public Color setcolorondetect;
    public Color setdefaultcolor;
    public AttachOnCollision_QR2 rope;

    RaycastHit hit;

    public Transform temp;
    int mask;

    void Start()
    {
        // NameToLayer returns the layer's index, not a bit mask.
        mask = LayerMask.NameToLayer("Ignore Raycast");
    }

    void FixedUpdate()
    {
        // temp copies only raypos's position, so the ray direction comes from temp's own rotation.
        temp.transform.position = raypos.transform.position;
        var fwd = temp.transform.TransformDirection(Vector3.forward);
        // The drawn line is 50 units long and is visible only in the editor.
        Debug.DrawRay(temp.transform.position, fwd * 50, Color.green);

        if (Physics.Raycast(temp.transform.position, fwd, out hit, mask))
        {
            if (rope && hit.collider.name == name && rope.picked)
            {
            }
            else if (!rope && hit.collider.name == name)
            {
            }
        }
    }
}
