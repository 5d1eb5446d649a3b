/*
 * Runs a drag-and-drop camp building level. After the briefing and 5 seconds the controls appear.
 * Each Draggable dropped on a drop area hides its UI, then the matching camp parts tween into
 * place and progress is reported.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using com.ootii.Cameras;
using DG.Tweening;
using Sirenix.OdinInspector;
namespace Level_4
{
    public class Level4 : MonoBehaviour
    {
        public static Level4 instance;
        public string[] Missions;
        public GameObject controls, cameracontrol;
        public Transform[] positions,camp_parts;

        // Start is called before the first frame update
        void Start()
        {
            instance = this;
            cameracontrol.SetActive(false);
            
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5);
        }
        public void LateStart()
        {
            GameManager.instance.prog_size = 5;
            controls.SetActive(true);
        }
        public void OnDrop(PointerEventData eventdata)
        {
            // This is null when a drop arrives with no Draggable being dragged, and the drop is
            // then ignored.
            if (Draggable.picked)
            {
                float time = 1;
                float delay = 0;
                float add = .1f;
                // Kept in a local because the static field is cleared before the name is parsed.
                GameObject picked = Draggable.picked;
                Draggable.picked.GetComponent<Draggable>().follower.gameObject.SetActive(false);
                Draggable.picked.GetComponent<Draggable>().destination.gameObject.SetActive(false);
                Draggable.picked.transform.parent.gameObject.SetActive(false);
                if (Draggable.picked.GetComponent<Draggable>().afterthis) Draggable.picked.GetComponent<Draggable>().AfterDrop();
                Draggable.picked = null;
                // The item name must be an integer index into positions and camp_parts, or
                // int.Parse throws. Children are paired by order, so camp_parts[index] needs at
                // least as many children as positions[index].
                int index = int.Parse(picked.name);
                for (int i = 0; i < positions[index].childCount; i++)
                {
                    camp_parts[index].GetChild(i).DOMove(positions[index].GetChild(i).position, time).
                        SetDelay(delay);
                    camp_parts[index].GetChild(i).DORotate(positions[index].GetChild(i).eulerAngles, time).
                        SetDelay(delay);
                    delay += add;
                }
                // A no-op scale tween acts as a timer: with three children, delay ends at 0.3 and
                // Percentage fires at 1.3 s.
                transform.DOScale(transform.localScale, time + delay).OnComplete(() =>
                {

                    GameManager.instance.Percentage();
                });
            }
        }
    }
}
