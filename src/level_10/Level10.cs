/*
 * Runs a rocket level in stages. Start shows the first briefing, and LateStart enables the vehicle
 * controls 5 seconds later. Drop fades to black, records progress, swaps the rocket pads, and
 * refocuses the camera. After it fades back, it calls Animation, which closes the cap, moves the
 * clamps and shows RocketControls. StartRocket then fires the particles, shakes the rocket,
 * records progress again, tilts the cap, and lifts the rocket.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using com.ootii.Cameras;

namespace level_10
{
    public class Level10 : MonoBehaviour
    {
        public static Level10 instance;
        public string[] Missions;
        public GameObject Controls;

        public GameObject rocketpad;
        public GameObject _rocketpad;
        public GameObject RocketControls;
        public Transform cap;
        public Transform hand1;
        public Transform hand2;
        public Transform camlook;
        public Transform rocket;
        public Transform[] hands;

        public com.ootii.Cameras.CameraController camera;

        public ParticleSystem particle;
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5);
        }

        public void LateStart()
        {
            CarControls.instance.GetVehicles();
            // LateStart must run before Drop, because Drop turns off the Controls that LateStart
            // enables.
            GameManager.instance.prog_size = 2f;
            Controls.SetActive(true);
        }

        public void Drop()
        {
            GameManager.instance.blacksreen.GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
            {
                GameManager.instance.Percentage();
                // The fade-back waits 0.25 seconds and takes 0.5, so Animation starts about 0.75
                // seconds after the screen goes black.
                GameManager.instance.blacksreen.GetComponent<Image>().DOFade(0f, 0.5f).SetDelay(0.25f).OnComplete(() =>
                {
                    Animation();
                });
                // These swaps happen while the screen is fully black, so the pad change and camera
                // jump are hidden.
                camera._Anchor = camlook;
                rocketpad.SetActive(true);
                _rocketpad.SetActive(false);
                Controls.SetActive(false);
            });
        }

        public void Animation()
        {
             print("Animation");
            cap.DOLocalRotate(Vector3.zero, 0.5f);
            hand2.DOLocalRotate(Vector3.zero, 0.75f);
            hand1.DOLocalMoveX(13057.15f, 1f);

            float duration = 0.5f;
            float delay = 0;
            float delaychanger = 0.1f;

            for (int i = 0; i < hands.Length; i++)
            {
                // Each hand starts 0.1 seconds after the previous one: with four hands the delays
                // are 0, 0.1, 0.2 and 0.3.
                hands[i].DOLocalMoveX(13074.22f, duration).SetDelay(delay);
                delay += delaychanger;
            }
            // RocketControls appears at once, before the tweens above finish.
            RocketControls.SetActive(true);
        }

        public void StartRocket()
        {
            RocketControls.SetActive(false);

            var emission = particle.emission;
            emission.enabled = true;

            rocket.DOShakePosition(1f, 1f, 10).OnComplete(()=>
                {
                    // The second progress step is recorded when the 1-second shake ends.
                    GameManager.instance.Percentage();
                }
            );
            
            cap.DOLocalRotate(new Vector3(0,0,45), 0.5f);
            
            // The climb starts 2 seconds after launch and speeds up over 10 seconds because of the
            // InQuad ease.
            rocket.DOLocalMoveY(rocket.position.y + 500, 10f).SetEase(Ease.InQuad).SetDelay(2);// Starting the rocket
        }
    }
}
