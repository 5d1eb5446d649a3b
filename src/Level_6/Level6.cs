/*
 * Runs a level that shows the first briefing, turns on the controls after five seconds and sets
 * two progress steps. Event reads the collider stored by Collision_Trigger. If that collider has
 * the picked tag, it is parented under parent, the forklifter loses control, and the object is
 * tweened to pos. It is then spun and scaled to 1 over five seconds, after which progress is
 * reported and a closing briefing is shown.
 */
using UnityEngine;
using DG.Tweening;

namespace Level_6{
	public class Level6 : MonoBehaviour {

		public static Level6 instance;
		public string[] Missions;
		public GameObject Controls;
		public RCC_CarControllerV3 forklifter;
		public Transform pos;
		public Transform arrow;
		public Transform parent;
		public string otherTag = "Picked";

		Vector3 rot = new Vector3(0,180,0);
		// Use this for initialization
		void Start () {
			instance = this;
			MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
			Invoke("LateStart",5f);
		}

		public void LateStart(){
			GameManager.instance.prog_size = 2;
			Controls.SetActive(true);
		}

		public void Event(){
			print("Event");
			Collider other = Collision_Trigger.instance.ontriggerenter;

			if(other.CompareTag(otherTag)){

				Transform otherTrans = other.transform;
				otherTrans.SetParent(parent);
				forklifter.canControl = false;

				otherTrans.DOLocalMove(pos.localPosition,1.5f).OnComplete(()=>{
					Controls.SetActive(false);
					// Twenty loops of 0.25 s give five seconds of spin, which matches the
					// five-second scale tween.
					otherTrans.DOLocalRotate(rot,0.25f).SetLoops(20).SetEase(Ease.Linear);

					otherTrans.DOScale(1,5f).OnComplete(()=>{
						GameManager.instance.Percentage();
					}).OnComplete(()=>{
						GameManager.instance.Percentage();
						MissionStatement.instance.btnOpenBriefingDontAutoclose("Well Done");
					});
				});
				// Clearing the tag makes later Event calls with the same collider do nothing.
				other.tag = "Untagged";
				arrow.gameObject.SetActive(false);
			}
		}
	}
}
