/*
 * Runs the main menu. Start resets pause and time scale, bumps a persistent launch counter and
 * plays the intro tweens. It then shows the banner and hides the native ad through the SDK
 * singleton. When the play button's scale-in finishes, endless shake and rotate loops start; each
 * tween's OnComplete re-calls its own method until Out_Animation kills the tweens. The other
 * buttons toggle panels, open store links or quit, and the exit dialog opens and closes by scaling
 * a grandchild.
 */
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class MainMenuUI : MonoBehaviour
{
    public AudioClip BtnClickClip;
    AudioSource srcBtnClick;

    public CanvasGroup mainpn;

    public GameObject MainMenu;
    public GameObject helpScreen;
    public GameObject exit_Panel;
    public GameObject rate_Us_Panel;

	public LevelSelection panelLevel;
		/// <summary>
		/// Scaled in by In_Animation, then rotation-shaken in an endless loop.
		/// </summary>
		public Transform[] buttons;
		public Transform play;
		public Transform[] Arms;

		public static MainMenuUI  instance;
		
		Vector3 angle;
		Vector3 size_strength = new Vector3(0.25f, 0.25f, 1);
	    Vector3 zero = Vector3.zero;
	    Vector3 rot_strength = new Vector3(0, 0, 45f); 
	    Vector3 one = Vector3.one;
		Vector3 rot = new Vector3(0,0,-180);
		Vector3 strength = new Vector3(0.2f,0.25f,0.25f);

  
    void Start()
    {
	    instance = this;
				
        rate_Us_Panel.SetActive(false);
        AudioListener.pause = false;
			Time.timeScale = 1;
			Preferences.Instance.RateUs++;
        Debug.Log(Preferences.Instance.RateUs);
			// True on every eighth launch (8, 16, ...), but it only logs.
			if(Preferences.Instance.RateUs%8==0)
			Debug.Log("in rateus");
		       
	    In_Animation();

        ZalrefenSdk.Instance.ShowBanner();
        ZalrefenSdk.Instance.HideNative();

    }
		
			public void btn_rot(Transform trans)
	    {
		    // Shakes, rotates back to zero, then calls itself again, so the loop only stops when
		    // DOKill runs on this transform.
		    trans.DOShakeRotation(Random.Range(1,.5f),rot_strength,5,20,true).OnComplete(() => 
		    {
			    trans.DORotate(zero,Random.Range(.5f,.1f)).OnComplete(() => 
			    {
				    btn_rot(trans);
			    });
			
		    }).SetDelay(0);
	    }
	
	    public void btn_Shake(Transform trans)
	    {
		    trans.DOShakeScale(Random.Range(1,.5f),size_strength,5,20,true).OnComplete(() => 
		    {
			    trans.DOScale(one,Random.Range(.5f,.1f)).OnComplete(() => 
			    {
				    btn_Shake(trans);
			    });
			
		    }).SetDelay(0);
	    }
	    		/// <summary>
	    		/// Hides the menu and shows the level selection panel.
	    		/// </summary>
	    		public void btn_Play()
		{
			MainMenu.SetActive(false);
			panelLevel.gameObject.SetActive(true);
		}
	    public void In_Animation()
		{
			play.DOScale(1,0.5f).SetEase(Ease.OutExpo).OnComplete(() => 
			{
				Buttons_Animation();
			});
			
			foreach (var item in buttons)
			{
				item.DOScale(1,0.5f).SetEase(Ease.OutExpo);
			}
			
		}
		
		public void Out_Animation()
		{
			// Killing the running tweens first stops the looping shakes from restarting through
			// OnComplete.
			play.transform.DOKill(false);
			play.transform.DOScale(0,1f).SetEase(Ease.InExpo);
			
			foreach (var item in buttons)
			{
				item.transform.DOKill(false);
				item.transform.DOScale(0,1f).SetEase(Ease.InExpo);
				// Resets rotation at 1.1 s, just after the one-second scale-out has finished.
				item.transform.DORotate(zero,0).SetDelay(1.1f);
			}
		}
        
	    public void Buttons_Animation()
	    {
		    btn_Shake(play);
		    foreach (var item in buttons)
		    {
			    btn_rot(item);
		    }

	    }
        public void btn_RemoveAds()
        {
            PlaySound();
        }


        public void btn_help()
        {
            PlaySound();
            MainMenu.SetActive(false);
            helpScreen.SetActive(true);
        }


        public void btn_help_Back()
        {
            PlaySound();
            MainMenu.SetActive(true);
            helpScreen.SetActive(false);
        }

        public void btn_More_Fun()
        {
            PlaySound();
            Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());
        }

        public void btn_rate_Now()
        {
            PlaySound();
            rate_Us_Panel.SetActive(false);
            MainMenu.SetActive(true);
            Application.OpenURL(ZalrefenSdk.Instance.RateUsURL());
        }
      

        public void DailogueAnimation(GameObject pn)
        {
            // Expects the panel's first child to have a first child; its X scale opens the dialog,
            // and btn_Exit_No shrinks it back.
            pn.transform.GetChild(0).GetChild(0).DOScaleX(1, 0.5f);
        }



        public void btn_rate_Later()
        {
            PlaySound();
            MainMenu.SetActive(true);
            rate_Us_Panel.SetActive(false);

        }

        public void btn_Exit()
        {
            PlaySound();
            DailogueAnimation(exit_Panel);
            exit_Panel.SetActive(true);
        }
        public void btn_Exit_Yes()
        {
            PlaySound();
            Application.Quit();
        }
        public void btn_Exit_No()
        {
            PlaySound();
            // Blocks clicks during the close tween; re-enabled in OnComplete before deactivating
            // so the panel works when reopened.
            exit_Panel.GetComponent<CanvasGroup>().interactable = false;
            exit_Panel.transform.GetChild(0).GetChild(0).DOScaleX(0, 0.5f).OnComplete(() =>
            {
                exit_Panel.GetComponent<CanvasGroup>().interactable = true;
                exit_Panel.SetActive(false);
                MainMenu.SetActive(true);
            });

        }
        public void PlaySound()
        {

        }

	    /// <summary>
	    /// Keeps only the Y (yaw) angle and zeroes pitch and roll.
	    /// </summary>
	    public void CamRot(Transform cam)
		{
			angle = cam.eulerAngles;
			angle.x = 0;
			angle.z = 0;
			cam.eulerAngles = angle;
			
		}

		public void AI_arm_animation(Transform AI)
		{
			// A 5-second linear shake with vibrato 1 that restarts itself on completion, so it
			// runs until killed.
			AI.DOShakePosition(5,strength,1,90,false,true).SetEase(Ease.Linear).OnComplete(() => 
			{
				AI_arm_animation(AI);
			});
		}

		public static bool firstLoad = false;
       
    }
