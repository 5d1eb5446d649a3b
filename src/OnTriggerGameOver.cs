/*
 * Ends the game when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class OnTriggerGameOver : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
		if(other.CompareTag("Player")){
        	GameManager.instance.GameOver();
		}
    }
}
