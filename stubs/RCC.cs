// Stand-ins for the RCC_ car asset classes that the scripts call: not the asset, small working
// replacements with the called members only.
using UnityEngine;

// The shared car settings: one Instance holding the driving behaviour.
public class RCC_Settings
{
    public enum BehaviorType { Simulator, Racing, Offroad }

    static RCC_Settings instance;
    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }

    public BehaviorType behaviorType;
}

// Follows the player's car at distance behind it and height above it, looking at it.
public class RCC_Camera : MonoBehaviour
{
    public float distance = 18, height = 9;
    public Transform playerCar;

    public void SetPlayerCar(GameObject car)
    {
        playerCar = car.transform;
    }

    void Update()
    {
        if (playerCar)
        {
            transform.position = playerCar.position - playerCar.forward * distance + Vector3.up * height;
            transform.LookAt(playerCar);
        }
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    // Sets the car back on its wheels, keeping its heading.
    public void ResetCar()
    {
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
    }
}

// The on-screen car controls: keeps the chosen controller type.
public class RCC_MobileButtons : MonoBehaviour
{
    public int controllerType;

    public void ChangeController(int index)
    {
        controllerType = index;
    }
}
