/*
 * Holds scene references to a day light and two headlight objects.
 */
using UnityEngine;

public class DayNightChangerController : MonoBehaviour {
	public GameObject dayLight;
	public GameObject headLight1;
	public GameObject headLight2;
}
