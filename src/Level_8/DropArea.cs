using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Level_8{
	public class DropArea : MonoBehaviour {
		public GameObject arrow;

		public string OtherTag = "Picked";
		void OnTriggerEnter(Collider other) {
			// Every entry by a tagged collider calls PlaceGlass. This area itself stays active.
			if(other.CompareTag(OtherTag)){
				Level8.instance.PlaceGlass();
				arrow.SetActive(false);
			}
		}
	}
}
