/*
 * Drives a traffic car along a splineMove path, spinning its four tyres while moving and pausing
 * three seconds at a randomly chosen waypoint. StopMoving and StartMoving let other scripts halt
 * and resume it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SWS;

public class TrafficCarController : MonoBehaviour {
	
   public	GameObject tyre_1;
	public	GameObject tyre_2;
	public	GameObject tyre_3;
	public	GameObject tyre_4;

	private int counter=0; 
	public int speed=5;

	private bool isDriving=false;

	private int point=0;

	private splineMove car;

	// Use this for initialization
	void Start () {
		// The integer overload excludes the upper bound, so point is 0 to 19.
		point=Random.Range(0,20);
		isDriving=true;
		car=this.gameObject.GetComponent<splineMove>();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isDriving) {
			// counter grows by speed each frame, e.g. 5, 10, 15, and is used as each tyre's X
			// angle in degrees.
			counter+=speed;

			tyre_1.transform.localRotation= Quaternion.Euler (counter, 0, 0f);
			tyre_2.transform.localRotation= Quaternion.Euler (counter, 0, 0f);
			tyre_3.transform.localRotation= Quaternion.Euler (counter, 0, 0f);
			tyre_4.transform.localRotation= Quaternion.Euler (counter, 0, 0f);
			
			if(car.currentPoint==point){
				Debug.Log("just random things :p");
				StopRandom();
			}
		}
	}

	public void StopMoving(){
			isDriving=false;
			car.Pause(0f);
			// This cancels a pending startAgain, so a random stop cannot resume the car while it
			// is held here.
			StopAllCoroutines();
	}
	public void StartMoving(){
			isDriving=true;
			car.Resume ();
	}
	public void StopRandom(){
		isDriving=false;
		car.Pause(0f);
		StartCoroutine(startAgain());
	}
	IEnumerator startAgain(){
		// Lowering point means the same waypoint no longer matches once driving resumes.
		point--;
		yield return new WaitForSeconds(3f);
		isDriving=true;
		car.Resume ();
	}
}
