/*
 * Shows city or offroad props at scene start based on the saved level number, and switches to
 * offroad props once the player enters this object's trigger.
 */
using UnityEngine;
public class OffroadPropsActive : MonoBehaviour
{
    public GameObject cityProps;
    public GameObject offroadProps;
    public int selectedLevel_Prefs;

    void Awake()
    {
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        // Levels 1, 2 and 4 show city props, as does a missing key, which reads as 1. Any other
        // value, such as 3, shows offroad props.
        if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 2 || selectedLevel_Prefs == 4)
        {
            cityProps.SetActive(true);
        }
        else
        {
            offroadProps.SetActive(true);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            cityProps.SetActive(false);
            offroadProps.SetActive(true);
        }
    }

}
