/*
 * Shows and hides the mission briefing panel. Opening fades the panel in, widens it to the max
 * size and types the text in. Closing clears the text, shrinks the panel to the min size and fades
 * it out. The active flag makes btnOpenBriefing a toggle, and autoclose schedules Close five
 * seconds after opening.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MissionStatement : MonoBehaviour {
	float ypos = 200;
	Vector3 max = new Vector3(743 , 381 , 0);
	Vector3 min = new Vector3(50 , 381 , 0);
	[System.Serializable]
	public struct missionText{
		public string[] missions;
	}
	public missionText[] mission;
	public Text txtMission;
	public Text hint;
	public CanvasGroup panelMission;
	public bool active;
	public bool autoclose;
	public string currenttext;
	public static MissionStatement instance;

	void Awake(){
		instance = this;
	}

	void Start () {
		
		ypos = panelMission.GetComponent<RectTransform>().anchoredPosition.y;
	}

	public void btnOpenBriefingAutoclose(){
		autoclose = true;
		btnOpenBriefing(currenttext);
	}
	public void btnOpenBriefingDontAutoclose(string text){
		// Clearing active forces the panel to open even if it is already showing, and the new text
		// replaces the old.
		active = false;
		autoclose = false;
		currenttext = text;
		btnOpenBriefing(text);
	}
	public void btnOpenBriefing(){
		btnOpenBriefing(currenttext);
	}
	public void btnOpenBriefing(string text){
		if(!active){
			// Cancels any pending auto-close and running tweens, so an earlier open or close
			// cannot cut into this one.
			CancelInvoke("Close");
			panelMission.DOKill();
			panelMission.GetComponent<RectTransform>().DOKill();
			panelMission.DOFade(1,0.25f).OnComplete(()=>{
				panelMission.GetComponent<RectTransform>().DOSizeDelta(max,0.75f);
			});
			active = true;
			// autoclose stays true after btnOpenBriefingAutoclose until
			// btnOpenBriefingDontAutoclose resets it, so later parameterless opens also close
			// after 5 s.
			if(autoclose){
				Invoke("Close",5);
			}
			txtMission.DOKill();
			// The text is cleared over 0.1 s, then typed in over 1.5 s.
			txtMission.DOText(string.Empty, 0.1f).SetEase(Ease.Linear).OnComplete(()=>{
				txtMission.DOText(text,1.5f).SetEase(Ease.Linear);
			});
		}else{
			Close();
		}
	}
	public void Close(){
		panelMission.DOKill();
		txtMission.DOKill();
		txtMission.DOText(string.Empty, 0.1f).SetEase(Ease.Linear);
		panelMission.GetComponent<RectTransform>().DOSizeDelta(min,0.75f).OnComplete(()=>{
			panelMission.DOFade(0,0.25f);
		});

		active = false;
	}
	public void Hint(string text){
		hint.DOKill();
		hint.DOText(string.Empty,0.1f).SetEase(Ease.Linear).OnComplete(()=>{
			hint.DOText(text,1.5f).SetEase(Ease.Linear);
		});
	}
}
