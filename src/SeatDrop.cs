/*
 * When the object with the configured name enters, it is detached from its parent attachment and
 * slid onto this point, and the trigger disables itself.
 */
using UnityEngine;
using DG.Tweening;

public class SeatDrop : MonoBehaviour {
	public string name_to_compare;
	public Level1 level;
	Vector3[] path = new Vector3[2];
	void OnTriggerEnter(Collider other) {
		if(other.name == name_to_compare){
			other.GetComponentInParent<AttachOnCollision_QR2>().Detach();
			path[0].x = transform.position.x;
			path[0].z = transform.position.z;
			// The path first moves the load over the seat at 0.2 above its current height, then
			// down onto the seat, along a 0.5 s Catmull-Rom curve.
			path[0].y = other.transform.position.y + 0.2f;
			path[1] = transform.position;
			other.transform.DOPath(path,0.5f,PathType.CatmullRom,PathMode.Full3D,10).OnComplete(()=>{
			});
			gameObject.SetActive(false);
		}
	}
}
