/*
 * On Player entry, enables city props and disables offroad props; nothing reverses this on exit.
 */
using UnityEngine;

public class CityPropsActive : MonoBehaviour
{
    public GameObject cityProps;
    public GameObject offroadProps;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            cityProps.SetActive(true);
            offroadProps.SetActive(false);
        }
    }
}
