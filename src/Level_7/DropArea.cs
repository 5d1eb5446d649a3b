/*
 * When a collider with the picked tag enters, it is detached from the crane and handed to Level7
 * to be placed. Progress is then added and the area disables itself, so it fires once.
 */
using UnityEngine;
using DG.Tweening;

namespace Level_7{
	public class DropArea : MonoBehaviour {
		public string OtherTag = "Picked";
		void OnTriggerEnter(Collider other) {
			if(other.CompareTag(OtherTag)){
				Level7.instance.Tcrane.Detach();
				other.tag = OtherTag;
				Level7.instance.DropObject(other.transform);
				GameManager.instance.Percentage();
				this.gameObject.SetActive(false);
			}
		}
	}
}
