// Stand-ins for the other outside assets that the scripts call: SWS.splineMove (path mover),
// BikeCamera (bike follow camera), ConsoliGSSUtills (ads and analytics, not rebuilt: each call is
// printed and kept through Host.Ask) and DG.Tweening (only a using). Called members only.
using UnityEngine;

namespace SWS
{
    // Moves its object along its waypoints at speed, round and round; currentPoint is the last
    // waypoint reached.
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 5;
        public int currentPoint;
        bool paused;

        void Update()
        {
            float step = speed * Time.deltaTime;
            for (int i = 0; i < waypoints.Length && !paused; i++)
            {
                Vector3 next = waypoints[(currentPoint + 1) % waypoints.Length];
                float left = (next - transform.position).magnitude;
                if (left > step)
                {
                    transform.position = transform.position + (next - transform.position).normalized * step;
                    return;
                }
                transform.position = next;
                currentPoint = (currentPoint + 1) % waypoints.Length;
                step -= left;
            }
        }

        // The scripts pass 0: the mover holds until Resume.
        public void Pause(float pauseTime)
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }
    }
}

// Once started, keeps behind and above its target, looking at it.
public class BikeCamera : MonoBehaviour
{
    public Transform target;
    bool started;

    public void StartCam()
    {
        started = true;
    }

    void Update()
    {
        if (started)
        {
            transform.position = target.position - target.forward * 4 + Vector3.up * 2;
            transform.LookAt(target);
        }
    }
}

public static class ConsoliGSSUtills
{
    public static void showAd(int placement)
    {
        Host.Ask("showAd " + placement);
    }

    public static void logScreen(string screen)
    {
        Host.Ask("logScreen " + screen);
    }
}

namespace DG.Tweening
{
    // Only a using in the scripts: the namespace needs one type to exist.
    class DOTween { }
}
