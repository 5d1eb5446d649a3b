/*
 * Sets the singleton in Awake and opens the briefing. After 5 seconds, sets prog_size from the
 * Path-tagged object count and shows the controls.
 */
using UnityEngine;
using com.ootii.Cameras;
using Sirenix.OdinInspector;
using DG.Tweening;

namespace Level_5
{
    public class Level5 : MonoBehaviour
    {
        public static Level5 instance;
        public string[] Missions;
        public GameObject controls;

        private void Awake()
        {
            instance=this;

        }
        void Start()
        {
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5);
        }
        public void LateStart()
        {
            // The count minus 100 is used, so 400 Path objects give 300.
            GameManager.instance.prog_size = GameObject.FindGameObjectsWithTag("Path").Length - 100;
            controls.SetActive(true);
        }
    }
}
