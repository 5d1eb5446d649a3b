/*
 * After the briefing and a 5-second wait, sets prog_size to 1, the same as the single Percentage
 * call in the Level_3 drop area, and shows the controls.
 */
using UnityEngine;
using com.ootii.Cameras;
using Sirenix.OdinInspector;

namespace Level_3
{
    public class Level3 : MonoBehaviour
    {
        public static Level3 instance;
        public string[] Missions;
        public GameObject controls;
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5);
        }
        public void LateStart()
        {
            GameManager.instance.prog_size = 1;
            controls.SetActive(true);
        }
    }
}
