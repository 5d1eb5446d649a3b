/*
 * Runs a level where count indexes both the pickables and the drop positions. onPick reveals the
 * current drop position. DropObject tweens the dropped load into place, then moves the arrow on
 * and turns on the next pickable's colliders. Progress is reported once the child tweens of each
 * drop finish.
 */
using UnityEngine;
using DG.Tweening;

namespace Level_9{
	public class Level9 : MonoBehaviour {

		public static Level9 instance;
		public string[] Missions;
		public GameObject Controls;
		public Transform[] position;
		public Transform[] pickables;
		public Transform arrow;
		public AttachOnCollision_QR2 hook;
		private int count;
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

		public void DropObject(Transform picked){

			int lastcount = count;
            picked.DORotate(position[count].eulerAngles,0.5f);

			picked.DOMove(position[count].position,0.5f).OnComplete(()=>{
				if(picked.childCount > 0){
					Transform LastParent = position[lastcount];
					float speed = 0.5f;
					float delay =0;
					float inc = 0.1f;
					for(int i =0; i < picked.childCount; i++){
						picked.GetChild(i).DOMove(LastParent.GetChild(i).position,speed).SetDelay(delay);
						picked.GetChild(i).DORotate(LastParent.GetChild(i).eulerAngles,speed).SetDelay(delay);
						delay +=inc;
					}
					// Tweening this object's scale to its current value leaves it unchanged and
					// acts as a timer of delay + speed. With three children that is 0.3 + 0.5 =
					// 0.8 s, just after the last child ends at 0.7 s. Progress is reported only
					// when the load has children.
					transform.DOScale(transform.localScale,delay + speed).OnComplete(()=>{
						GameManager.instance.Percentage();
					});
				}
			});
			if(count < pickables.Length - 1){
				count++;
				Vector3 arrowpos = pickables[count].position;
				// Raises the arrow 10 units above the next pickable.
				arrowpos.y +=10;
				arrow.position = arrowpos;
				// Turns on all colliders on the next pickable.
				Collider[] cols = pickables[count].GetComponents<Collider>();
				for(int i =0 ; i < cols.Length; i++)
					cols[i].enabled = true;
			}else{
				arrow.gameObject.SetActive(false);
			}
		}

		public void onPick(){
			
			arrow.position = position[count].position;
			position[count].gameObject.SetActive(true);
		}
	}
}
