/*
 * Runs a pick-and-deliver level. After the briefing, it waits 10 seconds, then hands the camera to
 * the vehicle, enables the controls, and slides the progress bar into view. Picked and arrival at
 * this trigger each count progress only once, and arrival counts only after a pick.
 */
using UnityEngine;
using DG.Tweening;
using com.ootii.Cameras;

namespace level_11
{
	public class Level11 : MonoBehaviour {
		public static Level11 instance;
		public string[] Missions;
		public CameraController camera1;
		public Transform cam_path;
		public GameObject Vehicle;
		public GameObject Controls;
		public GameObject ForkLifterControls;
		public float anlge;
		public RectTransform progressbar;
		public GameObject pointer1;
		public GameObject arrows;
		string pickedstone;
		bool picked = false, arrived = false;

		void Start()
		{
			instance = this;
			MissionStatement.instance.btnOpenBriefingDontAutoclose (Missions [0]);
			// The delay is 10 seconds, twice as long as in the other levels, which gives the
			// briefing more time.
			Invoke("LateStart",10);
		}

		public void LateStart()
		{
			CarControls.instance.GetVehicles ();

			camera1.Anchor = Vehicle.transform;
			GameManager.instance.prog_size = 2f;
			Controls.SetActive (true);
			// The bar slides to an anchored y of -50 over one second.
			progressbar.DOAnchorPosY (-50, 1);
		}

		public void Picked()
		{
			// The guard makes repeated pick events a no-op, so Missions[1] and the progress step
			// happen only once.
			if (picked) return;
			picked = true;
			MissionStatement.instance.btnOpenBriefingDontAutoclose (Missions [1]);
			pointer1.SetActive (false);
			arrows.SetActive (true);
			GameManager.instance.Percentage ();
		}

		void OnTriggerEnter(Collider other)
		{
			// Before a pick, and after the first arrival, a Player entering this trigger does
			// nothing.
			if (other.CompareTag ("Player") && picked && !arrived) {
				arrived = true;
				GameManager.instance.Percentage ();
				Controls.SetActive (false);
				// Disabling canControl on the vehicle's RCC controller, together with hiding
				// Controls, stops the player from driving on.
				Vehicle.GetComponent<RCC_CarControllerV3> ().canControl = false;
				arrows.SetActive (false);
			}
		}
	}
}
