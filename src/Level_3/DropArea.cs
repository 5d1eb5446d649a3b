/*
 * When a Ground-tagged collider enters, hides this area, reports progress, stops control, fades
 * the helicopter sound and glides the collider's object onto this area.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using DG.Tweening;

namespace Level_3
{
    public class DropArea : MonoBehaviour
    {
        public string otherTag = "Ground";
        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                gameObject.SetActive(false);
                GameManager.instance.Percentage();
                FindObjectOfType<ControlPanel>().cancontrol=false;
               FindObjectOfType<HelicopterController>().HelicopterSound.DOFade(0,1);
                // The parent rigidbody goes kinematic so physics does not fight the 2-second move
                // and rotate tweens.
                other.transform.parent.GetComponent<Rigidbody>().isKinematic=true;
                other.transform.DOMove(transform.position,2);
                other.transform.DORotate(transform.eulerAngles,2);
            }
        }
    }
}
