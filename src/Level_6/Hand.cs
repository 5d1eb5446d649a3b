/*
 * When a Pickable object enters, parents it to this hand and tweens it to pos's local position in
 * a quarter second. It is then retagged Picked so it no longer matches, the arrow moves to the
 * drop point and progress is reported.
 */
using UnityEngine;
using DG.Tweening;
namespace Level_6
{
public class Hand : MonoBehaviour
{
    public Transform pos, drop_pos, arrow;
    public string otherTag = "Pickable";
    void OnTriggerEnter(Collider other)
    {
        
        if (other.CompareTag(otherTag))
        {
            Transform trgt = other.transform;
            trgt.SetParent(transform);
            trgt.DOLocalMove(pos.localPosition, .25f);
            trgt.tag = "Picked";
            // The arrow goes 3 units above the drop point.
            Vector3 arrowpos = drop_pos.position;
            arrowpos.y += 3;
            arrow.position = arrowpos;
            GameManager.instance.Percentage();
        }
    }
}
}
