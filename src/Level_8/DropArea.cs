using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Level_8{
	public class DropArea : MonoBehaviour {
		public GameObject arrow;

		public string OtherTag = "Picked";
		void OnTriggerEnter(Collider other) {
			// The first entry by a tagged collider calls PlaceGlass, then the area disables itself.
			if(other.CompareTag(OtherTag)){
				Level8.instance.PlaceGlass();
				arrow.SetActive(false);
				this.gameObject.SetActive(false);
			}
		}
	}
}
