/*
 * Runs a level that steps through pickables and drop positions together, with count as the shared
 * index. onPick shows the next briefing and reveals the matching drop position. DropArea then
 * calls DropObject, which tweens the load onto that position and moves count and the arrow on to
 * the next pickable.
 */
using UnityEngine;
using DG.Tweening;

namespace Level_7{
	public class Level7 : MonoBehaviour {

		public static Level7 instance;
		public string[] Missions;
		public GameObject TowerCarenControls;
		public AttachOnCollision_QR2 Tcrane;
		public Transform[] position;
		public Transform[] pickables;
		private int index;
		private int count;
		public Transform arrow;
		// Use this for initialization
		void Start () {
			instance = this;
			MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
			Invoke("LateStart",5f);
		}

		public void LateStart(){
			GameManager.instance.prog_size = 3;
			TowerCarenControls.SetActive(true);
		}

		public void DropObject(Transform picked){

			// The completion callback runs after count has already advanced, so the index at drop
			// time is kept here.
			int lastcount = count;
			picked.DORotate(position[count].eulerAngles,0.5f);

			picked.DOMove(position[count].position,0.5f).OnComplete(()=>{
				if(picked.childCount > 0){
					Transform LastParent = position[lastcount];
					float speed = 0.5f;
					float delay =0;
					float inc = 0.1f;
					for(int i =0; i < picked.childCount; i++){
						// Children are matched by index with the drop position's children, and
						// each starts 0.1 s after the one before it: with three children, the
						// delays are 0, 0.1 and 0.2 s.
						picked.GetChild(i).DOScale(LastParent.GetChild(i).localScale,speed).SetDelay(delay);
						picked.GetChild(i).DOMove(LastParent.GetChild(i).position,speed).SetDelay(delay);
						picked.GetChild(i).DORotate(LastParent.GetChild(i).eulerAngles,speed).SetDelay(delay);
						delay +=inc;
					}
				}
			});
			if(count < pickables.Length - 1){
				count++;
				arrow.position = pickables[count].position;
			}else{
				arrow.gameObject.SetActive(false);
			}
		}

		public void onPick(){
			
			// Missions[0] is the opening briefing, so the briefing for pickable count is found at
			// count + 1.
			MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[count+1]);
			arrow.position = position[count].position;
			position[count].gameObject.SetActive(true);
		}
	}
}
