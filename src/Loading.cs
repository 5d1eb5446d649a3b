/*
 * When autoload is set, the named scene is loaded asynchronously and the bar fills to match, with
 * progress polled every half second. The bar then fills to full over five seconds before the scene
 * is activated.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	public Image load;
	AsyncOperation async;
	public Text text;
	public string level;
	int progress;
	public bool autoload;
	public void Start () {
		if(!autoload)
			return;
		
		Time.timeScale = 1;
		async = SceneManager.LoadSceneAsync(level);
		// While activation is held back, Unity reports progress only up to 0.9, which _Loading
		// treats as loaded.
		async.allowSceneActivation = false;

		if(text)
			text.text = 0 + "%";

		_Loading();
        ZalrefenSdk.Instance.HideBanner();
	}
	public void _Loading(){
		if(async.progress >= 0.9f){
			load.DOFillAmount(1,5).SetEase(Ease.Linear).OnComplete(()=>{
				async.allowSceneActivation = true;
			}).WaitForCompletion();
		}else{
			load.DOFillAmount(async.progress,1).SetEase(Ease.Linear).OnComplete(()=>{
				Invoke("_Loading",0.5f);
			}).WaitForCompletion();
		}

	}
}
