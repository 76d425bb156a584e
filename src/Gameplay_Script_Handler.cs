/*
 * Runs the gameplay scene's flow and UI. Awake reads the selected and unlocked levels from
 * PlayerPrefs, caches sibling components, resets the time scale, collects camera audio listeners
 * and activates the level object. UI buttons call its public methods to pause and resume
 * (listeners, music through soundManagerGamePlay, Time.timeScale), cycle cameras, reset the
 * vehicle, switch controls, restart or leave. LevelsArchitecture calls the objective and
 * completion methods. level_complete_or_fail_event lets only the first of fail or complete take
 * effect. Completion updates XP, unlock progress and a rate-prompt counter, then
 * HelperLevelComplete shows the result and schedules an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;


public class Gameplay_Script_Handler : MonoBehaviour
{
    /// <summary>
    /// When set, dismissing the objective dialog starts the LevelTimer_System light cycle.
    /// </summary>
    public bool skyboxrotation;
    public bool displayobjective;
    public GameObject objective_dailoug, gp_1, gp_2, gp_3, gp_4, main_camera, second_camera, third_camera, pause_dailoug, level_fail, level_complete, GP_sound;
    /// <summary>
    /// Indexed directly by level number, so level n uses element n, and loadNextLevel needs Length
    /// greater than n.
    /// </summary>
    public GameObject[] totalLevels;
    /// <summary>
    /// level_complete_or_fail_event is a latch set by whichever result dialog runs first and is not
    /// cleared in this class.
    /// </summary>
    [HideInInspector]
    public bool level_complete_or_fail_event, displayAdsOnce;
    /// <summary>
    /// Inspector toggles that Update consumes once each to trigger the result dialogs.
    /// </summary>
    public bool level_complete_test, level_fail_test;
    public AudioListener[] audio;
    [Range(0, 10)]
    public int totalCamerasUsed_MainCameras;
    /// <summary>
    /// Read in Awake. selectedLevel_Prefs is advanced by next_button_pressed, and
    /// unlockedLevel_Prefs by level_complete_dailoug.
    /// </summary>
    public int selectedLevel_Prefs, unlockedLevel_Prefs;
    [HideInInspector]
    public LevelTimer_System lts;
    public AudioSource ButtonClick, HornSound;
    public GameObject camPos;
    [HideInInspector]
    public bool isCameraGet;
    public Transform[] LongDriveRandomPositions;
    public GameObject[] LevelProps;
    [HideInInspector]
    public soundManagerGamePlay soundManagerGamePlayHandler;
    public GameObject LevelfailSound, LevelCompletelSound;
    [Range(0, 30)]
    public float camSpeed = 0.03f;
    public bool isObjectiveOk;

    public GameObject SteeringControl, ArrowControl, RateUsDialogue, PauseControls, Rcc_maincamera;

    /// <summary>
    /// Prefs are cached before Start, objective_text and loadNextLevel use them.
    /// </summary>
    void Awake()
    {
        Debug.Log("level " + PlayerPrefs.GetInt("Selected_level", 1));
 
      
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
        soundManagerGamePlayHandler = GetComponent<soundManagerGamePlay>();
        lts = GetComponent<LevelTimer_System>();

        // Time.timeScale is global and survives scene loads, so a scene entered after a pause
        // would otherwise stay slowed.
        Time.timeScale = 1;

        gettingAllCameras_AudioListeners();
        // Levels above 12 activate no level object here.
        if (PlayerPrefs.GetInt("Selected_level",1) <= 12)
        {
            loadNextLevel(PlayerPrefs.GetInt("Selected_level", 1));
        }
      
    }

    /// <summary>
    /// Each non-null camera's listener goes into a fixed slot: main 0, second 1, third 2. A missing
    /// camera leaves its slot null.
    /// </summary>
    void gettingAllCameras_AudioListeners()
    {
        audio = new AudioListener[totalCamerasUsed_MainCameras];

        if (main_camera != null)
        {
            audio[0] = main_camera.GetComponent<AudioListener>();
        }
        if (second_camera != null)
        {
            audio[1] = second_camera.GetComponent<AudioListener>();
        }
        if (third_camera != null)
        {
            audio[2] = third_camera.GetComponent<AudioListener>();
        }
    }

	// Use this for initialization
    void Start()
    {
        soundManagerGamePlayHandler.playGp(true);
        // Levels 2 and 8 are the bike levels in LevelsArchitecture, and they start with the pause
        // controls hidden.
        if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 8)
        {
            PauseControls.SetActive(false);
        }
        

    }
    
    public void Rcc_CameraGet()
    {
        // FindWithTag returns an active object with that tag, or null, in which case the flag is
        // left unchanged.
        if (GameObject.FindWithTag("MainCamera"))
        {
            isCameraGet = true;
            Rcc_maincamera =  GameObject.FindWithTag("MainCamera");
        }
    }


	// Update is called once per frame
	void Update () {

        //For hadware back button
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape also maps to the Android back button.
            pause_game_play();
        }


        if (level_complete_test)
        {
            // The flag is cleared before the call, so the dialog fires once per toggle.
            level_complete_test = false;

            level_complete_dailoug();
        }

        if (level_fail_test)
        {
            level_fail_test = false;

            level_fail_dailoug();
        }
    }


    
    public void hide_all_game_play_buttons()
    {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
        gp_4.SetActive(false);
    }


    public void show_all_game_play_buttons()
    {

        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
        gp_4.SetActive(true);

    }

    public void display_objective_dailoug()
    {
       

        objective_dailoug.SetActive(true);

        objective_text();


    }
    /// <summary>
    /// Stops the TimeScript timer while the mid-level message shows; Ok_dailoug_pressed restarts
    /// it.
    /// </summary>
    public void display_objective_dailoug_InGame(string text)
    {
        GetComponent<TimeScript>().Stop = true;
       
        objective_dailoug.SetActive(true);

       objective_text_InGame(text);

    }

    public void objective_text_InGame(string text)
    {
        // The text component sits on the first child of the dialog's second child, so the prefab
        // layout must keep that order.
        objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
    }
    /// <summary>
    /// Picks the message by selectedLevel_Prefs from 1 to 12. Any other value leaves the current
    /// text in place.
    /// </summary>
    void objective_text()
    {
        if (selectedLevel_Prefs == 1)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Seek adventure in the desert before you park on the spot!";
        }
        else if (selectedLevel_Prefs == 2)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Enjoy an amazing bike ride and park precisely!";
        }
        else if (selectedLevel_Prefs == 3)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Let’s transport vehicles on the loaded truck!";
        }
        else if (selectedLevel_Prefs == 4)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Seek adventure in the desert before you park on the spot!";
        }
        else if (selectedLevel_Prefs == 5)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Let’s move army jeep into the truck and Park loaded truck into the chopper!";
        }
        else if (selectedLevel_Prefs == 6)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time for thrilling flying transport mission!";
        }
        else if (selectedLevel_Prefs == 7)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Seek adventure in the desert before you park on the spot!";
        }
        else if (selectedLevel_Prefs == 8)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Enjoy an amazing bike ride and park precisely!";
        }
        else if (selectedLevel_Prefs == 9)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Seek adventure by monster car in the desert before you park on the spot!!";
        }
        else if (selectedLevel_Prefs == 10)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time for thrilling flying transport mission!";
        }
        if (selectedLevel_Prefs == 11)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Let’s transport vehicles on the loaded truck!";
        }
        if (selectedLevel_Prefs == 12)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Enjoy an amazing ride and park precisely! .";
        }
    }

    /// <summary>
    /// Dismisses the objective, starts the daylight cycle when skyboxrotation is set and resumes
    /// the timer.
    /// </summary>
    public void Ok_dailoug_pressed()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        objective_dailoug.SetActive(false);

        if (skyboxrotation)
        {
            lts.callDay_lightSystem();
        }
        GetComponent<TimeScript>().Stop = false;

        // The coroutine only waits two seconds and then ends.
        StartCoroutine(disable_game_play_buttons_on_start(2f));
    }

    IEnumerator disable_game_play_buttons_on_start(float disable_time)
    {

        yield return new WaitForSeconds(disable_time);
    }

    /// <summary>
    /// Cycles main, second, third, then main again. If none is active, nothing changes.
    /// </summary>
    public void change_camera_prespective()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

     


        if (main_camera.activeSelf)
        {
            main_camera.SetActive(false);
            second_camera.SetActive(true);
            third_camera.SetActive(false);
        }
        else if (second_camera.activeSelf)
        {
            main_camera.SetActive(false);
            second_camera.SetActive(false);
            third_camera.SetActive(true);
        }
        else if (third_camera.activeSelf)
        {
            main_camera.SetActive(true);
            second_camera.SetActive(false);
            third_camera.SetActive(false);
        }
    }





    public void ResetJeep()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        // Uses the level object at the stored level number, the same index loadNextLevel
        // activated.
        totalLevels[PlayerPrefs.GetInt("Selected_level", 1)].GetComponent<LevelsArchitecture>().ResetVehicle();
    }
    

    /// <summary>
    /// true shows steering and sets RCC controller mode 2; false shows arrows and sets mode 0.
    /// RCC_MobileButtons is looked up two parents above gp_3.
    /// </summary>
    public void ChangeControl(bool mode)
    {
        Debug.Log("mode" + mode);
        soundManagerGamePlayHandler.playButtonClickedSound();

        SteeringControl.SetActive(mode);
        ArrowControl.SetActive(!mode);

        if (mode)
        {
            gp_3.transform.parent.parent.GetComponent<RCC_MobileButtons>().ChangeController(2);
        }
        else
        {
            gp_3.transform.parent.parent.GetComponent<RCC_MobileButtons>().ChangeController(0);
        }
    }


    public void pause_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        isCameraGet = false;
        soundManagerGamePlayHandler.playGp(false);
        // Disabling every listener mutes scene audio while paused.
        foreach (AudioListener al in audio)
        {
            al.enabled = false;
        }

        pause_dailoug.SetActive(true);


        ConsoliGSSUtills.showAd(3);
        // Time is slowed to 0.00001 rather than set to 0.
        Time.timeScale = .00001f;
    }

    /// <summary>
    /// Unlike resume_game_play, this leaves isCameraGet unchanged and does not re-hide gp_4.
    /// </summary>
    public void resume_on_settings()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        foreach (AudioListener al in audio)
        {
            al.enabled = true;
        }
        soundManagerGamePlayHandler.playGp(true);
        Time.timeScale = 1;

        pause_dailoug.SetActive(false);
    }

    public void resume_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        isCameraGet = true;
        foreach (AudioListener al in audio)
        {
            al.enabled = true;
        }

        soundManagerGamePlayHandler.playGp(true);
        // In levels 2 and 8, gp_4 stays hidden after resuming.
        if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 8)
        {
            gp_4.SetActive(false);
        }

        Time.timeScale = 1;

        pause_dailoug.SetActive(false);
    }

    public void restart_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();


        Time.timeScale = 1;
        // Reloads the current scene by name, with time restored first so the reload is not slowed.
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void home()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();

        Time.timeScale = 1;

        ConsoliGSSUtills.showAd(1);
        ConsoliGSSUtills.logScreen("Back to Main Manu");

        // Scene index 1 is loaded asynchronously after the time scale is restored.
        Application.LoadLevelAsync(1);
    }



    public void level_fail_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
           

            level_complete_or_fail_event = true;

          
            isCameraGet = false;
            soundManagerGamePlayHandler.playGp(false);
            soundManagerGamePlayHandler.playLevelFail();

            level_fail.SetActive(true);

            Handheld.Vibrate();
            ConsoliGSSUtills.logScreen("Level No " + selectedLevel_Prefs + "Failed");
            // The ad follows two seconds later; ShowAds waits in scaled time, which is still 1
            // here.
            StartCoroutine(ShowAds());
            

        }
    }

    public void level_complete_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
            
            level_complete_or_fail_event = true;


            isCameraGet = false;
            int xp = PlayerPrefs.GetInt("XP", 0);
            xp += 500;
            // Each win adds 500 XP, so three wins from 0 give 1500.
            PlayerPrefs.SetInt("XP", xp);

            // Unlocking only happens when the highest unlocked level is beaten. For example,
            // selected 3 with unlock 3 becomes unlock 4, while replaying level 2 leaves it at 4.
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }
            Debug.Log(PlayerPrefs.GetInt("Selected_level", 1) + " " + PlayerPrefs.GetInt("unlockLevel", 1));
            soundManagerGamePlayHandler.playGp(false);

            // Until RateUs is set, the rating prompt appears when the counter is a multiple of 4.
            // Starting from 1 and read before it goes up, that is the 4th, 8th and 12th win.
            // The counter goes up either way.
            if (PlayerPrefs.GetInt("RateUs", 0) == 0)
            {
                if (PlayerPrefs.GetInt("RateIt", 1) % 4 == 0)
                {
                    PlayerPrefs.SetInt("RateIt", PlayerPrefs.GetInt("RateIt", 1) + 1);
                    RateUsDialogue.SetActive(true);
                    // Returning here defers HelperLevelComplete until RateUsClicked or
                    // NotNowClicked.
                    return;
                }
                else
                {
                    PlayerPrefs.SetInt("RateIt", PlayerPrefs.GetInt("RateIt", 1) + 1);
                }
            }
            HelperLevelComplete();
        }
    }

    void HelperLevelComplete()
    {
        Handheld.Vibrate();
        soundManagerGamePlayHandler.playLevelComplete();

        level_complete.SetActive(true);
        ConsoliGSSUtills.logScreen("Level No " + selectedLevel_Prefs + "Completed");
        StartCoroutine(ShowAds());
    }

    public void next_button_pressed()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
       

        // Levels started from a watch-video offer return home instead of advancing.
        if (GameConstants.isWatchVideoPlayLevel)
        {
            home();
            return;
        }
        {
            // The level stops advancing at 13: 12 becomes 13, and 13 stays 13. If the key is
            // missing, the check reads 0 and the increment reads the default 1, which writes 2.
            if (PlayerPrefs.GetInt("Selected_level") < 13)
            {
                PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);
                selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
            }
        }
        Debug.Log(GameConstants.isLevelsScreenNo + " " + GameConstants.levelsScreenNo);
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(2);
     
    }




  

    /// <summary>
    /// Activating the level object runs its LevelsArchitecture Awake. For these levels, that picks
    /// GameConstants.vehicleNo before SetActive returns, so the vehicleCategory lookup uses that
    /// vehicle. Levels 2, 6, 8 and 10 leave the behavior type unchanged.
    /// </summary>
    void loadNextLevel(int levelNumber)
    {
     
        print("levelNumber = " + levelNumber);
        Debug.Log("in if statement" + totalLevels.Length);
        if (totalLevels.Length > levelNumber)
        {

            totalLevels[levelNumber].SetActive(true);

            if (selectedLevel_Prefs == 3 || selectedLevel_Prefs == 11)
            {
                RCC_Settings.Instance.behaviorType = totalLevels[levelNumber].GetComponent<LevelsArchitecture>().vehicleCategory[GameConstants.vehicleNo];
            }
            else if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 5 || selectedLevel_Prefs == 7 || selectedLevel_Prefs == 9 || selectedLevel_Prefs == 12)
            {
                RCC_Settings.Instance.behaviorType = totalLevels[levelNumber].GetComponent<LevelsArchitecture>().vehicleCategory[GameConstants.vehicleNo];
            }
        }

       
     
    }

    public void HornSoundClicked()
    {

        HornSound.Play();
    }

    /// <summary>
    /// Waits two seconds of scaled time, then requests ad type 2.
    /// </summary>
    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(2);

        ConsoliGSSUtills.showAd(2);
    }
   
    public void RateUsClicked()
    {

        soundManagerGamePlayHandler.playButtonClickedSound();
        RateUsDialogue.SetActive(false);
        // Setting RateUs stops any later rating prompt, and then the level-complete flow
        // continues.
        PlayerPrefs.SetInt("RateUs", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.vehicletransport&hl=en");
        HelperLevelComplete();
    }

    /// <summary>
    /// RateUs stays unset, so the prompt returns on later multiples of 4.
    /// </summary>
    public void NotNowClicked()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        RateUsDialogue.SetActive(false);
        HelperLevelComplete();

    }


}
