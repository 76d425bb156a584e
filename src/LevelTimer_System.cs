/*
 * Runs a delayed day-light cycle. callDay_lightSystem waits directionalLight_Rotation_TimingLevel
 * seconds, then sets limitTill_now. From then on, Update turns the light about X by deltaTime /
 * dividingFactor degrees each frame. The light's intensity rises by factor_ForIntensity per frame
 * while toggle_sunlight is unset and falls afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelTimer_System : MonoBehaviour {
    public GameObject directionalLight;
    public float directionalLight_Rotation_TimingLevel;
    public float dividingFactor;
    public float factor_ForIntensity;
    public bool limitTill_now;

    public bool toggle_sunlight;

    void Awake()
    {
    }
    
 
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        
        if (limitTill_now)
        {
            Vector3 anglesBeforeTurn = directionalLight.transform.eulerAngles;
            if (anglesBeforeTurn.x < 90 && !toggle_sunlight)
            {
                directionalLight.GetComponent<Light>().intensity += factor_ForIntensity;
            }
            else
            {
                directionalLight.GetComponent<Light>().intensity -= factor_ForIntensity;
            }
            // Example: a dividingFactor of 0.5 turns the light two degrees per second.
            directionalLight.transform.Rotate((Time.deltaTime / dividingFactor), 0, 0);
            
            // Past the vertical the read-back X angle folds back below 90, so toggle_sunlight is set
            // on the first frame that the angle falls.
            if (anglesBeforeTurn.x < 90 && directionalLight.transform.eulerAngles.x < anglesBeforeTurn.x)
            {
                toggle_sunlight = true;
            }
        }
    }

    public void callDay_lightSystem() 
    {
        StartCoroutine(levelTiming_System());
    
    }

    IEnumerator levelTiming_System()
    {
        yield return new WaitForSeconds(directionalLight_Rotation_TimingLevel);
        limitTill_now = true;
    }



   

}
