/*
 * Any collider that enters detaches the hook's load and passes it to Level9.DropObject; the area
 * then disables itself, so it fires once.
 */
using UnityEngine;
using DG.Tweening;

namespace Level_9{
	public class DropArea : MonoBehaviour {

		public string otherTag = "Picked";
		void OnTriggerEnter(Collider other) {
            Level9.instance.hook.Detach();
			other.tag = otherTag;
            Level9.instance.DropObject(other.transform);
            this.gameObject.SetActive(false);
		}
	}
}
