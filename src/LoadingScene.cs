/*
 * Resets the time scale, starts the level selection dialog, then loads the GamePlay scene.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		LevelSelection.startDialog();
		Application.LoadLevel("GamePlay");
		Invoke("LateStart",1f);
		
	}
	void LateStart(){
	}
}
