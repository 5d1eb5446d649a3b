/*
 * Start picks a random skybox; Update spins it by setting _Rotation to Time.time ×
 * RotationPerSecond, e.g. 30 at 30 s. CheckRandom logs a random index every 0.5 s.
 */
using UnityEngine;

public class SkyboxRotator : MonoBehaviour {

	private bool _rotate;
	public Material[] Skyboxes;
	public int sky;
	public float RotationPerSecond = 1f;
	public SkyboxRotator ()
	{

	}
	public void Start ( ) {
		ChangeSkybox ( );
	}

	protected void Update ( ) {
		if ( _rotate ) {
			RenderSettings.skybox.SetFloat ( "_Rotation", Time.time * RotationPerSecond );
		}
	}

	public  void ChangeSkybox ( ) {
		// Random.Range(int, int) excludes the maximum, giving an index from 0 to Length-1.
		sky = Random.Range(0,Skyboxes.Length);
		RenderSettings.skybox = Skyboxes [sky];

		RenderSettings.skybox.SetFloat ( "_Rotation", 0 );  
		
		_rotate = true;

	}

	public void CheckRandom(){

		print (Random.Range(0,Skyboxes.Length));
		Invoke ("CheckRandom", 0.5f);
		

	}
}
