using UnityEngine;
using DG.Tweening;

public class Point : MonoBehaviour {
	public bool Assigned;
	// Use this for initialization
	void Start () {
		// Assigned is reset to false at Start, whatever the inspector holds.
		Assigned = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
