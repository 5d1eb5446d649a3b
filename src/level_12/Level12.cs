/*
 * Runs a staged level. After the briefing and a 5-second wait, the player drives Vehicle. Entering
 * this trigger shows the second briefing and the pointer, and Picked shows the third briefing and
 * the drop area. Animation then locks the vehicle, switches the camera to its spline motor
 * anchored on camfocus, and flies the planks and fences into place under bridgeParent.
 */
using UnityEngine;
using com.ootii.Cameras;
using DG.Tweening;
using Sirenix.OdinInspector;
namespace level_12
{
    public class Level12 : MonoBehaviour
    {
        public static Level12 instance;
        public string[] Missions;
        public CameraController cam;
        public Transform cam_path;
        public GameObject Vehicle,Controls,ForkLifterControls;
        public float anlge;
        public RectTransform progressbar;
        public GameObject pointer,arrows,droparea;
        string pickedstone;
        bool one=false,two=false;

        public Transform bridgeParent,camfocus;
        public Transform[] woodPlankspos, woodplanks,fencepos,fence;

        Vector3[] path = new Vector3[3];
        float time = .5f, add = .05f;
        SplineMotor cam_motor;
        void Start ()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5);
        }
        public void LateStart()
        {
            CarControls.instance.GetVehicles();
            cam.Anchor = Vehicle.transform;
            GameManager.instance.prog_size = 4;
            Controls.SetActive(true);
            progressbar.DOAnchorPosY(-50, 1);
        }
        /// <summary>
        /// Any collider fires this, and the sphere collider is then disabled so the stage runs
        /// once. Percentage is called here, in Picked, in Animation and on the tween timer: four
        /// calls, the same number as prog_size 4.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            GetComponent<SphereCollider>().enabled = false;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[1]);
            arrows.SetActive(false);
            pointer.SetActive(true);
            GameManager.instance.Percentage();
        }
        public void Picked()
        {
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[2]);
            pointer.SetActive(false);
            arrows.SetActive(true);
            GameManager.instance.Percentage();
            droparea.SetActive(true);
        }
        public void Animation()
        {
            droparea.SetActive(false);
            Controls.SetActive(false);
            Vehicle.GetComponent<RCC_CarControllerV3>().canControl = false;
            cam_motor = cam.GetMotor<SplineMotor>();
            cam_motor.Activate(cam.GetMotor<OrbitFollowMotor>());
            cam.Anchor = camfocus;
            PlatformsAnimation();
            GameManager.instance.Percentage();
        }
        /// <summary>
        /// Planks go in array order and fences in reverse order. Delay restarts at 0 for the
        /// fences, so both groups start together.
        /// </summary>
        public void PlatformsAnimation()
        {
            delay = 0;
            for (int i = 0; i < woodPlankspos.Length; i++)
            {
                woodplanks[i].SetParent(bridgeParent);
                // Each path lifts the part 5 units, crosses above the slot and drops in: a plank
                // at (0, 0, 0) bound for (10, 2, 0) follows (0, 5, 0), (10, 7, 0), (10, 2, 0).
                path[0] = woodplanks[i].position;
                path[0].y += 5;
                path[1] = woodPlankspos[i].position;
                path[1].y += 5;
                path[2] = woodPlankspos[i].position;
                PathAnimation(woodplanks[i], path, woodPlankspos[i], time, delay);
                delay += add;
            }
            delay = 0;
            for (int i = fencepos.Length - 1; i >= 0; i--)
            {
                fence[i].SetParent(bridgeParent);
                path[0] = fence[i].position;
                path[0].y += 5;
                path[1] = fencepos[i].position;
                path[1].y += 5;
                path[2] = fencepos[i].position;
                PathAnimation(fence[i], path, fencepos[i], time, delay);
                delay += add;
            }

            // The timer uses the fence delay: with six fences, delay ends at 0.3, so Percentage
            // fires at 0.8 s.
            transform.DOScale(transform.localScale, time + delay).OnComplete(() =>
            {

                GameManager.instance.Percentage();
            });
        }
        float delay;
        /// <summary>
        /// Tweens position along the path, and rotation and scale to the source's values, all with
        /// the same duration and delay.
        /// </summary>
        public void PathAnimation(
            Transform trans,
            Vector3[] path, Transform source,
            float time, float delay)
        {
            trans.DOPath(path, time, DG.Tweening.PathType.CatmullRom, PathMode.Full3D, 10, null).
                SetDelay(delay).OnStart(() =>
                {
                });


            trans.DORotate(source.eulerAngles, time).
             SetDelay(delay);

            trans.DOScale(source.localScale, time).
                      SetDelay(delay);

        }
    }
}
