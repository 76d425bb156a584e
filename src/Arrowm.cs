using UnityEngine;

public class Arrowm : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns every frame so the forward axis points at target's position.
		transform.LookAt (target);
	}
}
