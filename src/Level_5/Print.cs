/*
 * Reveals a Path tile on its first touch. Its collider is disabled so it fires once, then it
 * shrinks to zero, its renderer turns on and it regrows to its saved scale in 0.25 s, reporting
 * progress.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using DG.Tweening;
namespace level_5{
    public class Print : MonoBehaviour
{
    public string otherTag = "Path";
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(otherTag))
        {
            other.GetComponent<BoxCollider>().enabled = false;
            var scale = other.transform.localScale;
            other.transform.DOScale(0, 0).OnComplete(() =>
            {
                other.GetComponent<MeshRenderer>().enabled = true;
                other.transform.DOScale(scale, .25f);
                GameManager.instance.Percentage();
            });
        }
    }
   
}
}
