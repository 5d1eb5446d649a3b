/*
 * Calls Level12.instance.Animation each time a collider tagged otherTag ("Picked" by default)
 * enters this trigger.
 */
using UnityEngine;

namespace level_12
{
    public class DropArea : MonoBehaviour
    {
        public string otherTag = "Picked";

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                Level12.instance.Animation();
            }
        }
    }
}
