/*
 * Runs one gameplay scene. It switches between the in-game, pause, level-complete and game-over
 * panels, counts progress steps into a slider, logs level results to Firebase Analytics, and asks
 * ZalrefenSdk to show or hide ads at fixed points. Percentage leads into LevelComplete once the
 * slider reaches 1. GameOver and LevelComplete share the isOver and isCompleted flags, so
 * whichever runs first is the only one whose panel appears. Both end screens wait 0.1 seconds and
 * then set Time.timeScale to 0, so any tween that must keep moving after that uses unscaled
 * update. Scene changes go through LoadingScene or MainMenu, and Preferences supplies the current
 * and unlocked level numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using Firebase;
using Firebase.Analytics;


public class GameManager : MonoBehaviour
{

    public GameObject pnLevelComplete,
                      pnGamePlay,
                      pnGameOver,
                      pnPause,
                      nextButton,
                      pnPleaseWait,
                      blacksreen,
                      userexp;

    public LevelManager levelManager;
    public Slider progress;
    /// <summary>
    /// Counts Percentage calls since Start zeroed it; prog_size is the count that fills the slider.
    /// </summary>
    int steps = 0;
    public float prog_size, prog;
    public GameObject[] controls;
    public AudioClip interior, exterior,mainmenu;
    /// <summary>
    /// One-way flags set by GameOver and LevelComplete and never cleared in this class, so every
    /// later call of either method returns early.
    /// </summary>
    bool isCompleted, isOver;
    /// <summary>
    /// Set in Awake, so the most recently awakened GameManager replaces any earlier one.
    /// </summary>
    public static GameManager instance;
    public AudioSource audiosource;
    GameObject music;
    Vector3 rot = new Vector3(0, 0, -180), zero = Vector3.zero, strength = new Vector3(1.2f, 1.2f, 1);

    void Start()
    {
        // Time.timeScale is global and outlives scene loads, and the pause and end screens leave
        // it at 0, so it is reset before play starts.
        Time.timeScale = 1;
        pnPleaseWait.SetActive(false);
        if (!levelManager)
        {
            levelManager = FindObjectOfType<LevelManager>();
        }

        blacksreen.GetComponent<Image>().DOFade(0, 1);

        audiosource = GetComponent<AudioSource>();
        
       
        steps = 0;


    }


    void Awake()
    {
        instance = this;

        // Awake runs before Start, so the native ad is hidden and sequence 1 is requested as soon
        // as the scene object exists.
        ZalrefenSdk.Instance.HideNative();
        ZalrefenSdk.Instance.ShowSequence(1);
       
    }


    public void btn_Next()
    {
        // Level only rises while it is below Levels.Length, so on the last level it stays at
        // Levels.Length.
        if (Preferences.Instance.Level < levelManager.Levels.Length)
        {
            Preferences.Instance.Level++;

        }

        ZalrefenSdk.Instance.HideBanner();

        pnPleaseWait.SetActive(true);
        Application.LoadLevel("LoadingScene");
    }

    public void btn_MainMenu()
    {
        // WaitForSeconds counts scaled time, so if timeScale were still 0 from a pause or end
        // screen, lateMenuGo would never reach the scene load.
        Time.timeScale = 1;
        StartCoroutine(lateMenuGo());

    }

    IEnumerator lateMenuGo() {
        pnPleaseWait.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("MainMenu");
    }

    public void btn_Replay()
    {
        ZalrefenSdk.Instance.HideBanner();
        ZalrefenSdk.Instance.ShowNative();

        // Unlike btn_Next, Level is left unchanged before LoadingScene loads.
        pnPleaseWait.SetActive(true);
        Application.LoadLevel("LoadingScene");
    }

    public void btn_pause()
    {
        // Freezing time stops gameplay, while Animation's unscaled tweens still open the pause
        // panel.
        Time.timeScale = 0;
        pnGamePlay.SetActive(false);
        Animation(pnPause);
        pnPause.SetActive(true);

        ZalrefenSdk.Instance.ShowSequence(2);

    }

    public void btn_resume()
    {
        Time.timeScale = 1;
        pnGamePlay.SetActive(true);
        pnPause.SetActive(false);

        // Zero-duration tweens snap the panel's inner transform and its children back to zero X
        // scale. Animation expects that state, so the next pause grows them again.
        pnPause.transform.GetChild(0).GetChild(0).DOScaleX(0, 0).OnComplete(delegate {
            Transform hand = pnPause.transform.GetChild(0).GetChild(0);
            for (int i = 0; i < hand.childCount; i++)
            {
                hand.transform.GetChild(i).DOScaleX(0, 0).SetUpdate(true);
            }
        });

       ZalrefenSdk.Instance.HideBanner();
     }

    public void btn_moreFun()
    {
        Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());      
    }


    public void GameOver()
    {

        // Only the first call gets past this guard; isCompleted then keeps game over from showing
        // if the level was already won.
        if (!isOver)
        {
            isOver = true;
        }
        else
        {
            return;
        }




        Debug.Log("Game Over Fun");

        if (isCompleted) return;

        
        Animation(pnGameOver);
        StartCoroutine(waitGameOver());
    }

    /// <summary>
    /// Plays the panel sound, then grows child 0 of child 0 along X over 0.35 seconds and each of
    /// its children over 0.2 seconds. SetUpdate(true) keeps both running while timeScale is 0.
    /// </summary>
    public void Animation(GameObject pn)
    {
        audiosource.Play();
        Transform trans = pn.transform.GetChild(0).GetChild(0);
        trans.DOScaleX(1, 0.35f).SetUpdate(true).OnComplete(delegate
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                trans.transform.GetChild(i).DOScaleX(1, 0.2f).SetUpdate(true);
            }
        });
    }


    public void LevelComplete()
    {

        if (!isCompleted)
        {
            isCompleted = true;
        }
        else
        {
            return;
        }

        Debug.Log("Level Complete Fun");

        // A game over that already ran keeps the complete panel hidden.
        if (isOver) return;

        Animation(pnLevelComplete);
        StartCoroutine(waitlevelComplete());
    }


    IEnumerator waitlevelComplete()
    {
        Debug.Log("Level Complete");
        
        // Unlock advances only from the highest unlocked level. For example, Level 3, LevelUnlock
        // 3 and 10 levels give LevelUnlock 4, while replaying level 2 changes nothing.
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.LevelUnlock < levelManager.Levels.Length)
        {
            Preferences.Instance.LevelUnlock++;
        }

        pnGamePlay.SetActive(false);
        pnLevelComplete.SetActive(true);


        // On the last level there is no next one, so the Next button is hidden.
        if (Preferences.Instance.Level >= levelManager.Levels.Length)
        {
            nextButton.SetActive(false);
        }

        // This scaled wait lets gameplay run 0.1 seconds more before time is frozen.
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0;

        // The 0.35 second delay matches Animation's panel tween. SetUpdate(true) is needed because
        // time is frozen by the time this plays.
        userexp.transform.DOScaleX(1, 0.5f).SetDelay(0.35f).OnComplete(delegate {

            HandShake(userexp.transform.GetChild(0).GetChild(0));
            HandShake(userexp.transform.GetChild(0).GetChild(1));


        }).SetUpdate(true);
        FirebaseAnalytics.LogEvent("Level:" + levelManager.curLevel, "Completed", 1);

        ZalrefenSdk.Instance.ShowSequence(2);

    }


    IEnumerator waitGameOver()
    {
        pnGameOver.SetActive(true);

        pnGamePlay.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0;

        ZalrefenSdk.Instance.ShowSequence(2);
        FirebaseAnalytics.LogEvent("Level:" + levelManager.curLevel, "Failed",  0);
         
    }

    public void HandShake(Transform hand)
    {
        // Calls itself on completion, so the shake repeats forever, with a fresh random pause of 0
        // to 1 second before each round.
        hand.DOShakeScale(0.5f, strength, 10, 90, true).OnComplete(delegate { HandShake(hand); }).SetUpdate(true).SetDelay(Random.Range(0, 1.0f));
       
    }

    public void UserExp(string exp) {

        userexp.transform.GetChild(0).transform.DOScaleX(0, 0.25f).OnComplete(delegate { userexp.transform.GetChild(1).transform.DOScaleX(1, 0.5f).SetUpdate(true); }).SetUpdate(true);

    
        int liked;
        // Only the exact string "Like" logs 1; any other value logs 0. exp itself becomes the
        // event parameter name.
        if (exp == "Like")
        {
            liked = 1;
        }
        else
        {
            liked = 0;
        }
        FirebaseAnalytics.LogEvent("User_Experince Level:" + levelManager.curLevel, exp, liked);

    }

    public void Percentage()
    {
        steps++;
        // prog_size is a float, so this is real division: with prog_size 5, the third call gives
        // 0.6.
        prog = steps / prog_size;
        // Each call starts its own 2 second slider tween. Only a tween that ends with the value at
        // 1 or more goes on; the scale tween to the current scale changes nothing and acts as a
        // further 2 second wait before controls are disabled and LevelComplete runs.
        progress.DOValue(prog, 2).OnComplete(delegate
        {
            if (progress.value >= 1)
                transform.DOScale(transform.localScale, 2).OnComplete(delegate
                {
                    for (int i = 0; i < controls.Length; i++)
                    {
                        controls[i].SetActive(false);
                    }
                    LevelComplete();

                });
        }).WaitForCompletion();
    }



  
}
