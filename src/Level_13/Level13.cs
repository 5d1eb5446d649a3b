/*
 * Runs a three-vehicle pillar level. After the briefing and 7 seconds, the camera follows Vehicle1
 * with the crane controls while Vehicle3 stays locked. Once LoadPillars has placed every pillar,
 * PillarPlaced hands driving to Vehicle2. When the player enters this trigger, control passes to
 * Vehicle3's crane, the pillars become pickable, and pointers mark a pillar and the placement
 * spot.
 */
using UnityEngine;
using com.ootii.Cameras;
using DG.Tweening;
using Sirenix.OdinInspector;
using ControlFreak2;

namespace Level_13
{
    public class Level13 : MonoBehaviour
    {
        public static Level13 instance;
        public string[] Missions;
        public CameraController camera1;
        public Transform cam_path;
        public GameObject Vehicle1, Vehicle2,Vehicle3;
        public GameObject Controls,MCraneControls;
        public float anlge;
        public RectTransform progressbar;
        public GameObject pointer1, pointer2, arrows,pillarsplace;
        string pickedstone;
        bool one = false, two = false;
        public AttachOnCollision_QR2 MCrane1,MCrane2;
        public Transform[] pillars;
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
            GameManager.instance.prog_size = 10;
            MCraneControls.SetActive(true);
            progressbar.DOAnchorPosY(-50, 1);
            Vehicle3.GetComponent<RCC_CarControllerV3>().canControl=false;
            Vehicle3.GetComponent<MobileCrane>().enabled=false;

        }
        
        /// <summary>
        /// Called by LoadPillars after its last slot is filled.
        /// </summary>
        public void PillarPlaced()
        {
            GameManager.instance.Percentage();
            arrows.SetActive(true);
            Loaded();
        }
        bool loaded;
        /// <summary>
        /// The loaded flag lets the vehicle hand-over run only once, while the crane controls are
        /// hidden on every call.
        /// </summary>
        public void Loaded()
        {
            if (!loaded)
            {
                Vehicle1.GetComponent<RCC_CarControllerV3>().canControl = false;
                Vehicle1.GetComponent<MobileCrane>().enabled = false;
                camera1.Anchor = Vehicle2.transform;
                Vehicle2.GetComponent<RCC_CarControllerV3>().canControl = true;
                Controls.SetActive(true);
                loaded = true;
            }
            MCraneControls.SetActive(false);

        }
        Vector3 pos;
 
           /// <summary>
           /// The collider stays enabled, so each Player entry repeats this switch.
           /// </summary>
           void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player"))
            {
                MCraneControls.SetActive(true);
                Controls.SetActive(false);
                arrows.SetActive(false);
                camera1.Anchor = Vehicle3.transform;
                Vehicle2.GetComponent<RCC_CarControllerV3>().canControl = false;
                Vehicle3.GetComponent<MobileCrane>().enabled =true;
                Vehicle3.GetComponent<RCC_CarControllerV3>().canControl=true;
                pointer1.SetActive(true);
                // Retagging as Pickable also lets FindGameObjectWithTag below, and the pick arrow
                // code in LoadPillars, locate these pillars.
                foreach (var item in pillars)
                {
                    item.tag = "Pickable";
                    item.gameObject.layer=LayerMask.NameToLayer("Stones");
                    item.GetComponent<BoxCollider>().isTrigger=true;
                }
                // FindGameObjectWithTag returns whichever Pickable object Unity finds first. The
                // pointer sits 3 units above it, so a pillar at (4, 1, 0) gives (4, 4, 0).
                pos= GameObject.FindGameObjectWithTag("Pickable").transform.position;
                pos.y+=3;
                pointer1.transform.position=pos;
                pointer2.transform.position=pillarsplace.transform.position;

            }
        }
    }
}
