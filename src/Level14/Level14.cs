/*
 * Runs a crane delivery level: after the briefing and a 7-second wait, Vehicle1 gets the camera
 * and the controls. When an object tagged Picked enters this trigger, the crane load is detached
 * and two groups of parts tween into their slots.
 */
using UnityEngine;
using com.ootii.Cameras;
using DG.Tweening;
using Sirenix.OdinInspector;

namespace Level14
{
    public class Level14 : MonoBehaviour
    {
        public static Level14 instance;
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
        public AttachOnCollision_QR2 MCrane1;
        public Transform[] basepos,boundriespos,base_plates,boundries;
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
                // Disabling the collider makes the delivery count once. With the two Animation
                // completions, this gives three Percentage calls, the same number as prog_size 3.
                GetComponent<BoxCollider>().enabled = false;
                Controls.SetActive(false);
                camera1.Anchor =basepos[0].transform.parent;

                pointer1.SetActive(false);
                 MCrane1.Detach();
                GameManager.instance.Percentage();
               Animation(basepos,base_plates);
               Animation(boundriespos, boundries);

            }
        }
              float delay;
        float time = 1, add = .1f;
        /// <summary>
        /// Parts are matched to slots by index and moved in the slot's parent space. Delay restarts
        /// at 0 on each call, so both groups run together: four parts start at 0, 0.1, 0.2 and 0.3
        /// s.
        /// </summary>
        public void Animation(Transform[] pos,Transform[] source)
        {
            delay = 0;
            for (int i = 0; i < pos.Length; i++)
            {
                source[i].SetParent(pos[i].parent);
                source[i].DOLocalMove(pos[i].localPosition, time).
                    SetDelay(delay);
                  source[i].DOLocalRotate(pos[i].localEulerAngles, time).
                    SetDelay(delay);
                delay += add;
            }
            // A tween to the current scale changes nothing and acts as a timer: with four parts,
            // delay ends at 0.4, so Percentage fires at 1.4 s.
            transform.DOScale(transform.localScale, time + delay).OnComplete(() =>
            {

                GameManager.instance.Percentage();
            });
        }
    }
}
