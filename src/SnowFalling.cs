/*
 * Checks the saved selected level at start and, for levels 2 and 8, swaps the day light and skybox
 * for a dimmer rain setup with a rain camera.
 */
using UnityEngine;

public class SnowFalling : MonoBehaviour
{
    public GameObject DirectionalLightDay;

    public GameObject rainCamera;

    public Material rainSkybox;

    // Start is called before the first frame update
    void Start()
    {
        // Without a saved value the default 1 applies, so the scene stays unchanged.
        if (PlayerPrefs.GetInt("Selected_level", 1) == 2)
        {
            CommonSettings();
        }
        else if (PlayerPrefs.GetInt("Selected_level", 1) == 8)
        {
            CommonSettings();
        }
    }

    void CommonSettings()
    {
        DirectionalLightDay.SetActive(false);
        RenderSettings.ambientLight = new Color(0.5f,0.5f,0.5f);
        RenderSettings.skybox = rainSkybox;
        Rain();
    }

    void Rain()
    {
        rainCamera.SetActive(true);
    }
}
