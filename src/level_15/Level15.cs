/*
 * Runs a crane delivery level. After the briefing and 7 seconds, Vehicle1 gets the camera and the
 * controls. A Picked object entering this trigger is detached and moved onto pos in one second,
 * and then the walls and roof tween into their slots.
 */
using UnityEngine;
using com.ootii.Cameras;
using DG.Tweening;
using Sirenix.OdinInspector;

namespace level_15
{
    public class Level15 : MonoBehaviour
    {
        public static Level15 instance;
        public string[] Missions;
        public CameraController camera1;
        public Transform cam_path;
        public GameObject Vehicle1;
        public GameObject Controls;
        public float anlge;
        public RectTransform progressbar;
        public GameObject pointer1, pointer2, arrows,pillarsplace;
        string pickedstone;
        bool one = false, two = false;
        public Transform pos;
        public AttachOnCollision_QR2 MCrane1;
        public Transform[] wallspos,roofpos,walls,roof;
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 7);
        }
        public void LateStart()
        {
            CarControls.instance.GetVehicles();
            camera1.Anchor = Vehicle1.transform;
            GameManager.instance.prog_size = 3;
            Controls.SetActive(true);
            progressbar.DOAnchorPosY(-50, 1);
        }
      
        void OnTriggerEnter(Collider other)
        {
             if (other.CompareTag("Picked"))
            {
                // The collider is disabled so the delivery runs once. This Percentage plus one per
                // Animation completion makes three calls, the same number as prog_size 3.
                GetComponent<BoxCollider>().enabled = false;
                Controls.SetActive(false);
                camera1.Anchor =wallspos[0].transform.parent;
                pointer1.SetActive(false);
            MCrane1.Detach();
                // lastobject is read after Detach, and the walls and roof start only when this
                // move completes.
                MCrane1.lastobject.transform.DOMove(pos.position,1f).OnComplete(()=>
                {
                  Animation(wallspos,walls);
                    Animation(roofpos,roof);
                });   
                GameManager.instance.Percentage();


            }
        }
              float delay;
        float time = 1, add = .1f;
        /// <summary>
        /// Delay is not reset here, so the roof staggers on from where the walls stopped: three
        /// walls start at 0, 0.1 and 0.2 s, and two roof parts at 0.3 and 0.4 s.
        /// </summary>
        public void Animation(Transform[] pos,Transform[] source)
        {
            for (int i = 0; i < pos.Length; i++)
            {
                source[i].SetParent(pos[i].parent);
                source[i].DOLocalMove(pos[i].localPosition, time).
                    SetDelay(delay);
                  source[i].DOLocalRotate(pos[i].localEulerAngles, time).
                    SetDelay(delay);
                delay += add;
            }
            // A no-op scale tween acts as a timer: in that example, the walls' timer fires at 1.3
            // s and the roof's at 1.5 s after their calls.
            transform.DOScale(transform.localScale, time + delay).OnComplete(() =>
            {

                GameManager.instance.Percentage();
            });
        }
    }
}
