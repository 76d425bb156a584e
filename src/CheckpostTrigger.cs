/*
 * Plays the open animation on both checkpost objects when a "Player"-tagged collider enters this
 * trigger, and the close animation when it leaves.
 */
using UnityEngine;

public class CheckpostTrigger : MonoBehaviour {
	public GameObject CheckpostTriger1;
	public GameObject CheckpostTriger2;

		private Animation Anim;
		private Animation Anim2;


	// Use this for initialization
	void Start () {
     	// Both objects need an Animation component with clips named CheckpostOpenAnim and
     	// CheckpostCloseAnim.
     	Anim=CheckpostTriger1.GetComponent<Animation>();
		Anim2=CheckpostTriger2.GetComponent<Animation>();

	}
	
	void OnTriggerEnter(Collider other)
	   {
		if (other.gameObject.tag == "Player") {
						Anim.Play ("CheckpostOpenAnim");
						Anim2.Play("CheckpostOpenAnim");
				}
		}
	void OnTriggerExit(Collider other)
	   {
		if (other.gameObject.tag == "Player") {
			Anim.Play ("CheckpostCloseAnim");
			Anim2.Play("CheckpostCloseAnim");
				}
	   }

}
