using UnityEngine;
using DG.Tweening;

public class TyreDrop : MonoBehaviour {

	public string name_to_compare;
	public Level1 level;
	Vector3[] path = new Vector3[2];
	void OnTriggerEnter(Collider other) {
		if(other.name == name_to_compare && gameObject.GetComponent<MeshRenderer>().enabled){
			other.GetComponentInParent<AttachOnCollision_QR2>().Detach();
			path[0].x = transform.position.x;
			path[0].z = transform.position.z;
			// The first point keeps the load's own height. Only the renderer is hidden below, so
			// this trigger stays active, but ignores entries once it is hidden.
			path[0].y = other.transform.position.y;
			path[1] = transform.position;
			other.transform.DOPath(path,0.5f,PathType.CatmullRom,PathMode.Full3D,10).OnComplete(()=>{
			});
			
			gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
