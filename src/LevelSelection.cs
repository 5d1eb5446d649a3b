using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LevelSelection : MonoBehaviour
{

    public AudioClip BtnClickClip;
    AudioSource srcBtnClick;

    public CanvasGroup Levelpn;

	public int current_level=1;
	public GameObject pleaseWait;

	public GameObject mainMenu;
	public GameObject levelSelection;

	public GameObject left;
	public GameObject rigth;

	public Transform title;
	public Transform backbtn;
	public Transform playbtn;
	public Transform levelsPanel;
	public CanvasGroup[] levels;
	public Sprite[] locked;
	public Sprite lockSprite;
	public Sprite unlocksprite;
	[Header("Multiple lock sprites")]
	public bool multipleLocks;
	public Sprite[] multipleLockSprite;
	private int current_car;
	Vector3 up=new Vector3(0,0,180);
	Vector3 down=Vector3.zero;
	float max=150;
	int levels_unlocked;
	float position=0;


	public float delay=0;

	public static LevelSelection instance;
    bool play;

	public float time = 1;
	public float add = 0.25f;
    Vector3 size_strength = new Vector3(0.25f, 0.25f, 1);
	Vector3 zero = Vector3.zero;
	Vector3 rot_strength = new Vector3(0, 0, 45f); 
	Vector3 one = Vector3.one;

	// Use this for initialization
	void Start ()
	{
        instance = this;
        srcBtnClick = gameObject.AddComponent<AudioSource>();
		Time.timeScale=1;
		pleaseWait.SetActive(false);
        levels_unlocked = Preferences.Instance.LevelUnlock - 1;
        for (int i=0;i<levels.Length;i++)
		{
			levels[i].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
			
			if(i<=Preferences.Instance.LevelUnlock-1)
			{
				levels[i].interactable = true;
				levels[i].transform.GetChild(0).GetComponent<Image>().enabled = true;
				levels[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);

			}
			else
			{
				levels[i].interactable = false;
				levels[i].GetComponent<Image>().sprite = locked[i];
                levels[i].transform.GetChild(0).GetComponent<Image>().enabled = false;
                levels[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			}
			
		}
		
		levels[levels_unlocked].transform.GetChild(0).GetComponent<Image>().enabled = false;
		levels[levels_unlocked].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
    }
	
	public void Level_IN()
	{
		
		delay=0;
		
		title.DOScale(1,0.5f).SetEase(Ease.OutExpo).OnComplete(() => 
		{
			Buttons_Animation();
		});

		backbtn.DOScale(1,0.5f).SetEase(Ease.OutExpo);
		
		levelsPanel.GetComponent<CanvasGroup>().DOFade(1,0.75f);
		levelsPanel.transform.DOScale(1,0.75f).OnComplete(()=>
		{
						
			foreach(var obj in levels)
			{
				obj.transform.DOComplete(false);
				obj.DOComplete(false);
				obj.DOFade(1,time).SetDelay(delay);
				obj.transform.DOScale(1,time).SetDelay(delay).SetEase(Ease.OutExpo);
				delay+=add;
			}
		});
		
		
		
		
	}
	
	public void Level_Out()
	{
		delay=0;
		foreach(var obj in levels)
		{
			obj.transform.DOComplete(false);
			obj.transform.DORotate(zero,time/3).SetDelay(delay/3);
			obj.DOComplete(false);
			obj.DOFade(0,time/3).SetDelay(delay/3);
			obj.transform.DOScale(3,time/3).SetDelay(delay/3).SetEase(Ease.InExpo);
			
			delay+=add;
		}
		
		
		levelsPanel.transform.DOScale(zero,time/3).SetDelay((time/3+delay/3)/2);
		levelsPanel.GetComponent<CanvasGroup>().DOFade(0,time/3).SetDelay((time/3+delay/3)/2);
		
		title.transform.DOKill(false);
		title.transform.DOScale(zero,time/3).SetDelay((time/3+delay/3)/2);

		playbtn.transform.DOKill(false);
		playbtn.transform.DOScale(zero,time/3).SetDelay((time/3+delay/3)/2);

		backbtn.transform.DOKill(false);
		backbtn.transform.DOScale(zero,time/3).SetDelay((time/3+delay/3)/2);

	}

	public void Buttons_Animation()
	{
		btn_Shake(title);
		btn_Shake(backbtn);
		foreach (var item in levels)
		{
			if(item.interactable)
				btn_rot(item.transform);
		}
	
	}
	
	public void btn_rot(Transform trans)
	{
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
	

	public void btn_back()
	{
        play = false;
		PlaySound();
		mainMenu.SetActive(true);
		levelSelection.SetActive(false);
	}
	
	public void btnSelectLevel(int level)
	{
		Preferences.Instance.Level=level;
        PlayBTN();
    }


    public static void startDialog()
    {
#if UNITY_ANDROID
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
#endif
    }
    public void PlayBTN()
    {        
        pleaseWait.SetActive(true);
        startDialog();
        Application.LoadLevel("LoadingScene");
        ZalrefenSdk.Instance.ShowNative();
        ZalrefenSdk.Instance.HideBanner();
    }
	public void PlaySound()
	{
		
	}
}
