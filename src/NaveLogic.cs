/*
 * Any trigger contact destroys this object and freezes the game by setting Time.timeScale to 0.
 */
using UnityEngine;

public class NaveLogic : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		Destroy (gameObject);
		Time.timeScale = 0;
	}

}
