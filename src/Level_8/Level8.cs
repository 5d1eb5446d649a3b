/*
 * Runs a level that shows the first briefing and turns on the controls after five seconds. When
 * DropArea calls PlaceGlass, the ropes are lowered and the glass is moved into place in stages.
 */
using UnityEngine;
using DG.Tweening;

namespace Level_8{
	public class Level8 : MonoBehaviour {

		public static Level8 instance;
		public string[] Missions;
		public GameObject Controls;
		public Transform pos;
		public Transform place;
		public Transform[] rops;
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

		public void PlaceGlass(){
			// Progress is reported twice, here and when the final rotation ends, which matches the
			// progress size of 2.
			GameManager.instance.Percentage();
			Controls.SetActive(false);
			for(int i =0; i < rops.Length; i++){
				rops[i].DOScaleY(10,5);
			}
			// The glass shakes for 2 s with fade-out, is then reparented under pos's parent, and
			// is moved and then rotated onto pos over 2 s each.
			place.DOShakePosition(2,1,10,90,false,true).OnComplete(()=>{
				place.SetParent(pos.parent);

				place.DOMove(pos.position,2).OnComplete(()=>{
					place.DORotate(pos.eulerAngles,2).OnComplete(()=>{
						GameManager.instance.Percentage();
					});
				});
			});

		}
	}
}
