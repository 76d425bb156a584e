/*
 * Pauses the traffic car on this object while a "Traffic"-tagged collider is inside its trigger,
 * and toggles its first child on entry and exit.
 */
using UnityEngine;

public class CharacterManagerController : MonoBehaviour
{

	private TrafficCarController TrafficController;
	// Use this for initialization
	void Start ()
	{
	
		TrafficController = this.gameObject.GetComponent<TrafficCarController>();
	}

	public void OnTriggerEnter (Collider collider)
	{
		if (collider.gameObject.transform.tag.Equals ("Traffic")) {
			TrafficController.StopMoving ();
		}

		// This runs for every entering collider, Traffic included, while exit hides the child only
		// for non-Traffic colliders.
		this.gameObject.transform.GetChild (0).gameObject.SetActive (true);
		Debug.Log("game object active");
	}

	public void OnTriggerExit (Collider collider)
	{
		if (collider.gameObject.transform.tag.Equals ("Traffic")) {
			TrafficController.StartMoving ();
			return;
		}
		this.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		Debug.Log("game object destroy");

	}
}
