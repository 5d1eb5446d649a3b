/*
 * Holds a particle system reference; the trigger-enter handler has an empty body.
 */
using UnityEngine;

public class particleStart : MonoBehaviour {
	public ParticleSystem part;
	void OnTriggerEnter(Collider other) {
	}
}
