/*
 * Runs a drive-to-destination level: it shows the first briefing, enables the controls after 5
 * seconds, then polls the distance from self to dest every 0.1 seconds to fill a progress slider.
 * Near the goal it fades to black, and ReachedDestination fades back, parks the vehicle at stop,
 * drives the other vehicles off, and reports completion.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level1 : MonoBehaviour
{
    public string[] Missions;
    public static Level1 instance;
    public Slider progressbar;
    public GameObject Controls;
    public Transform self, dest, stop;
    public Transform[] Vehicles;
    float total, current;

    private void Start()
    {
        instance = this;

        // The starting distance is the baseline for all progress; Missions needs at least one
        // entry for the next line.
        total = Vector3.Distance(self.position, dest.position);

        MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
        Invoke("LateStart", 5);
    }

    public void LateStart()
    {
        Controls.SetActive(true);
        Invoke("Distance", 0.1f);
    }

    public void Distance()
    {
        current = Vector3.Distance(self.position, dest.position);
        // Progress is the fraction of the starting distance covered: total 100 and current 30 give
        // 0.7.
        progressbar.value = 1 - (current / total);
        // With total 100, this triggers once current is 2 or less; after that Distance is not
        // rescheduled, so polling stops.
        if (progressbar.value >= 0.98f)
        {
            GameManager.instance.blacksreen.GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
            {
                ReachedDestination();
            });
        }
        else
            Invoke("Distance", 0.1f);
    }

    public void ReachedDestination()
    {
        GameManager.instance.blacksreen.GetComponent<Image>().DOFade(0f, 0.5f).SetDelay(0.25f);
        Controls.SetActive(false);
        self.GetComponent<Rigidbody>().velocity = Vector3.zero;

        self.DORotate(stop.eulerAngles, 2f).OnComplete(() =>
        {
            self.DOMove(stop.position, 2f).OnComplete(() =>
            {
                // Only the first vehicle's tween reports level completion, 5 seconds after the
                // parking moves end.
                Vehicles[0].DOLocalMoveZ(Vehicles[0].localPosition.z - 30f, 5).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    GameManager.instance.LevelComplete();
                });
                for (int i = 1; i < Vehicles.Length; i++)
                {
                    // The remaining vehicles start one second later, so they finish about one
                    // second after completion is reported.
                    Vehicles[i].DOLocalMoveZ(Vehicles[i].localPosition.z - 30f, 5).SetDelay(1).SetEase(Ease.InQuad);
                }
            });
        });
    }
}
