/*
 * Calls Level10.instance.Drop whenever a collider tagged otherTag ("Player" by default) enters
 * this trigger.
 */
using UnityEngine;

namespace level_10
{
    public class DropArea : MonoBehaviour
    {
        public string otherTag = "Player";

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                Level10.instance.Drop();

            }

        }
    }
}
