/*
 * Any collider entering shows the dummy box and fork controls and deactivates this trigger.
 */
using UnityEngine;

public class BoxPickUpTriger : MonoBehaviour
{
    public GameObject DummyBox;
    public GameObject ForkControls;

    void OnTriggerEnter(Collider col)
    {
        DummyBox.SetActive(true);
        gameObject.SetActive(false);

        ForkControls.SetActive(true);
    }
}
