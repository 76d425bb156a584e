/*
 * Does the same truck-choice recolouring as BackColor, but on material slot 3 of this object's
 * renderer.
 */
using UnityEngine;

public class BackColorchange : MonoBehaviour {
	public Material[] colors;
	Material[] mats;
	// Use this for initialization
	void Start () {
		Renderer rend = GetComponent<Renderer> ();
		if (rend != null) {
			// TruckSelected 2 and 1 use colors[2] and colors[1]; any other value, including the
			// default 0 when unset, uses colors[0].
			if (PlayerPrefs.GetInt("TruckSelected",0) == 2) {
				mats = rend.materials;
				mats[3] = colors[2];
				rend.materials = mats;
			} else if(PlayerPrefs.GetInt("TruckSelected",0) == 1) {
				mats = rend.materials;
				mats[3] = colors[1];
				rend.materials = mats;
			} else {
				mats = rend.materials;
				mats[3] = colors[0];
				rend.materials = mats;
			}
		}
	}
}
