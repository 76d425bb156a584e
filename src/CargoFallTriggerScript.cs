/*
 * Fails the level through the gameplay handler when this trigger touches a collider tagged
 * "Terren".
 */
using UnityEngine;

public class CargoFallTriggerScript : MonoBehaviour {

	public Gameplay_Script_Handler Gameplay_Script_handler; 

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Terren") {
			Gameplay_Script_handler.level_fail_dailoug();

		}

	}



}
