/*
 * After the briefing and a 5-second wait, sets prog_size to 90 and shows the controls. Every
 * physics step, it spins the earth rigidbody about its own up axis from the Fire1 input axis.
 */
using UnityEngine;
using com.ootii.Cameras;
using Sirenix.OdinInspector;
using DG.Tweening;
using ControlFreak2;

namespace Level_2
{
    public class Level2 : MonoBehaviour
    {
        public static Level2 instance;
        public string[] Missions;
        public GameObject Controls;
        public Rigidbody earth;
        string axis = "Fire1";
        public float force = 10;
        public GameObject[] ExcavatorsAI;
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5);
        }
        public void LateStart()
        {
            CarControls.instance.GetVehicles();
            GameManager.instance.prog_size = 90;
            Controls.SetActive(true);
        }
        /// <summary>
        /// The axis sign sets the spin direction and zero adds nothing; axis 1 with force 10 gives
        /// 10 rad/s² of angular acceleration.
        /// </summary>
        void FixedUpdate()
        {
            // The torque is applied every physics step with Acceleration mode, so it ignores mass.
            earth.AddTorque(earth.transform.up * CF2Input.GetAxis(axis) * force, ForceMode.Acceleration);
        }
    }
}
