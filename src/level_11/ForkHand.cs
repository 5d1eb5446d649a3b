using UnityEngine;
using DG.Tweening;

namespace level_11
{
	public class ForkHand : MonoBehaviour {
		public Transform pos;
		public string pickable = "Pickable";

		void OnTriggerEnter(Collider other)
		{
			if (other.CompareTag (pickable)) {
				// The object is parented beside pos and eased into pos's local pose over 1 second.
				other.transform.SetParent (pos.parent);
				other.transform.DOLocalMove (pos.localPosition, 1);
				other.transform.DOLocalRotate (pos.localEulerAngles, 1);
				// The tag is kept; Picked counts only the first entry.
				Level11.instance.Picked ();
			}
		}
	}
}
