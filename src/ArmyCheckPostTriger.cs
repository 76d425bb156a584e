/*
 * Opens the assigned checkpost by animation when a Player-tagged collider enters this trigger and
 * closes it when that collider leaves.
 */
using UnityEngine;

public class ArmyCheckPostTriger : MonoBehaviour
{
    public GameObject CheckpostTriger;

    private Animation Anim;

    // Start is called before the first frame update
    void Start()
    {
        // Cached once here, and both trigger handlers rely on it.
        Anim = CheckpostTriger.GetComponent<Animation>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Anim.Play("CheckpostAnim");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Anim.Play("ChekpostCloseAnim");
        }
    }
}
