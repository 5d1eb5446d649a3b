/*
 * Adds one progress step through GameManager each time an object with otherTag enters the trigger;
 * re-entries count again.
 */
using UnityEngine;

namespace Level_2
{
    public class DropArea : MonoBehaviour
    {
        public string otherTag = "Player";
        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                GameManager.instance.Percentage();
            }
        }
    }
}
