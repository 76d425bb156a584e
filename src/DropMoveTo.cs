using UnityEngine;

public class DropMoveTo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves along local forward at one unit per second, whatever the frame rate.
		transform.Translate (Vector3.forward * Time.deltaTime);
	}
}
