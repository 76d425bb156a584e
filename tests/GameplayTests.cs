/*
 * Drives the scene built in example/ through Host frames and checks what the scripts leave behind:
 * which objects are active, PlayerPrefs, sound state and the device requests in Host.Asked. Load
 * resets the host, stores the level, builds the scene and runs one frame so Awake and Start have
 * run. Start does the same after wiping PlayerPrefs. Tests that count across scene loads call Load
 * directly. Timing checks bracket a moment with one run just short of it and one just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state (PlayerPrefs, Time, the live objects): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The gameplay scene as example/ builds it.
public class GameplayTests
{
    // Loads the gameplay scene on the given level, keeping PlayerPrefs, and runs its first frame.
    static Gameplay_Script_Handler Load(int level)
    {
        // Host.Reset also sets timeScale back to 1, so a test that paused the game does not slow
        // the next one. It also clears Asked, so each test sees only its own requests.
        Host.Reset();
        PlayerPrefs.SetInt("Selected_level", level);
        Gameplay_Script_Handler game = GameplayScene.Build();
        // After this one frame the selected level is already set up, which the first test checks
        // without running any further frames.
        Host.Frame(1f / 30);
        return game;
    }

    static Gameplay_Script_Handler Start(int level)
    {
        // Clears XP, unlockLevel and the win counts left behind by other tests.
        PlayerPrefs.DeleteAll();
        return Load(level);
    }

    static LevelsArchitecture Level(Gameplay_Script_Handler game)
    {
        // selectedLevel_Prefs indexes totalLevels directly, matching the unused slot 0.
        return game.totalLevels[game.selectedLevel_Prefs].GetComponent<LevelsArchitecture>();
    }

    static soundManagerGamePlay Sounds(Gameplay_Script_Handler game)
    {
        return game.GetComponent<soundManagerGamePlay>();
    }

    [Fact]
    public void LevelStartBringsOutTheLevelThenItsObjectiveAndControls()
    {
        Gameplay_Script_Handler game = Start(1);
        LevelsArchitecture la = Level(game);

        Assert.True(game.totalLevels[1].activeSelf);
        Assert.False(game.totalLevels[2].activeSelf);
        Assert.True(la.Vehicles[2].activeSelf);
        // Level 1 uses slot 2, and categories[2] is Offroad.
        Assert.Equal(RCC_Settings.BehaviorType.Offroad, RCC_Settings.Instance.behaviorType);
        Assert.Equal(120, game.GetComponent<TimeScript>().TimerVal);
        Assert.True(Sounds(game).gamePlaySound.isPlaying);
        // The objective comes out between 1.9 and 2.1 s.
        Host.Run(1.9f);
        Assert.False(game.objective_dailoug.activeSelf);
        Host.Run(0.2f);
        Assert.True(game.objective_dailoug.activeSelf);
        Assert.Equal("Seek adventure in the desert before you park on the spot!", GameplayScene.Objective(game));
        // The car controls follow about a second after the objective.
        Assert.False(la.Rcccontrol.activeSelf);
        Host.Run(1);
        Assert.True(la.Rcccontrol.activeSelf);
        Assert.True(game.gp_1.activeSelf && game.gp_4.activeSelf);
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(3, 4)]
    [InlineData(2, 5)]
    [InlineData(6, 7)]
    public void EachKindOfLevelBringsOutItsOwnVehicleAndControls(int level, int slot)
    {
        Gameplay_Script_Handler game = Start(level);
        LevelsArchitecture la = Level(game);
        // Level 2 is the bike level, level 6 the helicopter level and the others use the car, each
        // with its own control object.
        GameObject controls = level == 2 ? la.BikeControls : level == 6 ? la.Helicontrol : la.Rcccontrol;

        // The helicopter comes out only after its cutscene.
        Host.Run(la.cutSceneDelay - 0.1f);
        // Checked at cutSceneDelay − 0.1 = 3.9 s: only the helicopter is still hidden then.
        Assert.Equal(level != 6, la.Vehicles[slot].activeSelf);
        Host.Run(3.2f);
        Assert.True(la.Vehicles[slot].activeSelf);
        Assert.Equal(1, la.Vehicles.Count(v => v.activeSelf));
        Assert.True(controls.activeSelf);
        // The pause controls stay hidden only on the bike level.
        Assert.Equal(level != 2, game.PauseControls.activeSelf);
        // Slot 4 is the truck, and categories[4] is Simulator.
        if (level == 3) Assert.Equal(RCC_Settings.BehaviorType.Simulator, RCC_Settings.Instance.behaviorType);
    }

    [Fact]
    public void ObjectiveOkHidesTheDialogueStartsTheClockAndTheDayLight()
    {
        Gameplay_Script_Handler game = Start(1);
        Host.Run(2.1f);
        game.Ok_dailoug_pressed();

        Assert.False(game.objective_dailoug.activeSelf);
        Assert.True(Sounds(game).buttonClickedSound.isPlaying);
        Assert.False(game.GetComponent<TimeScript>().Stop);
        // The daylight flag flips between 4.9 and 5.1 s after OK.
        Host.Run(4.9f);
        Assert.False(game.lts.limitTill_now);
        Host.Run(0.2f);
        Assert.True(game.lts.limitTill_now);
    }

    [Fact]
    public void TimerStandsStillUntilOkThenFailsTheLevelAtZero()
    {
        Gameplay_Script_Handler game = Start(1);
        TimeScript timer = game.GetComponent<TimeScript>();
        Host.Run(2.1f);
        // The clock has not moved before OK because Stop starts true.
        Assert.Equal(120, timer.TimerVal);

        game.Ok_dailoug_pressed();
        Host.Run(1);
        // Thirty frames of 1/30 s take about one second off, compared to one decimal place.
        Assert.Equal(119, timer.TimerVal, 1);
        // 0.4 s leaves 0.1 s on the clock, and the next 0.2 s reaches zero, which fails the level.
        timer.TimerVal = 0.5f;
        Host.Run(0.4f);
        Assert.False(game.level_fail.activeSelf);
        Host.Run(0.2f);
        Assert.True(game.level_fail.activeSelf);
    }

    // Plays the level to its objective, presses OK and parks on the first spot.
    static LevelsArchitecture ParkOnFirstSpot(Gameplay_Script_Handler game)
    {
        // Until throws if the objective has not come out within a minute of frames.
        Program.Until(() => game.objective_dailoug.activeSelf);
        game.Ok_dailoug_pressed();
        Level(game).Parking_Done(false);
        return Level(game);
    }

    [Fact]
    public void ParkingChainTurnsOnTheNextSpotThenTheLastCompletesTheLevel()
    {
        Gameplay_Script_Handler game = Start(1);
        LevelsArchitecture la = ParkOnFirstSpot(game);
        Assert.True(game.objective_dailoug.activeSelf);
        Assert.Equal(la.middleparking, GameplayScene.Objective(game));
        // A middle parking shows the objective again and stops the clock until OK is pressed.
        Assert.True(game.GetComponent<TimeScript>().Stop);
        Assert.True(la.ParkingObjects[1].activeSelf);
        Assert.Same(la.ParkingObjects[1].transform, la.HeliArrow.GetComponent<Arrowm>().target);
        Assert.True(la.Vehicles[2].activeSelf);
        game.Ok_dailoug_pressed();

        la.Parking_Done(true);
        Assert.False(game.gp_1.activeSelf);
        // Level complete appears about a second after the last parking.
        Host.Run(0.9f);
        Assert.False(game.level_complete.activeSelf);
        Host.Run(0.2f);
        Assert.True(game.level_complete.activeSelf);
    }

    [Fact]
    public void ParkingTheCarOnLevelFourSwitchesToTheTruckAtItsSecondSpawn()
    {
        LevelsArchitecture la = ParkOnFirstSpot(Start(4));
        // Level 4 starts in slot 0 (Jeep) and switches to slot 4 (Truck).
        Assert.False(la.Vehicles[0].activeSelf);
        Assert.True(la.Vehicles[4].activeSelf);
        // Assert.Equal uses Vector3.Equals, which allows differences below 1e-5.
        Assert.Equal(la.truckspawn2.position, la.Vehicles[4].transform.position);
        Assert.False(la.resetButton.activeSelf);
    }

    [Fact]
    public void ParkingOnLevelSixSwitchesToTheHelicopterASecondLater()
    {
        LevelsArchitecture la = ParkOnFirstSpot(Start(6));
        Assert.False(la.HelicopterData.activeSelf);
        // The helicopter comes out about a second after the parking.
        Host.Run(1.1f);
        Assert.True(la.HelicopterData.activeSelf);
        Assert.False(la.DummyHeli.activeSelf);
        Assert.Equal(la.HelicopterSpawnPos.transform.position, la.HeliModal.transform.position);
        Assert.True(la.Helicontrol.activeSelf && la.Helicopter.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(la.Rcccontrol.activeSelf || la.RcMainCam.activeSelf);
    }

    [Fact]
    public void LevelCompleteAddsXpUnlocksTheNextLevelAndShowsAnAdLater()
    {
        Gameplay_Script_Handler game = Start(1);
        PlayerPrefs.SetInt("XP", 1000);
        game.level_complete_dailoug();

        // From 1000, level 1 adds 500, and unlockLevel becomes level + 1 = 2.
        Assert.Equal(1500, PlayerPrefs.GetInt("XP"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(game.level_complete.activeSelf);
        Assert.False(Sounds(game).gamePlaySound.isPlaying);
        Assert.True(Sounds(game).levelCompleteSound.isPlaying);
        Assert.Equal(new[] { "Vibrate", "logScreen Level No 1Completed" }, Host.Asked);
        // The ad comes about 2 s after the win.
        Host.Run(2.1f);
        Assert.Equal("showAd 2", Host.Asked.Last());
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothing()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("unlockLevel", 3);
        Load(1).level_complete_dailoug();
        // unlockLevel is only raised; replaying level 1 leaves 3 in place.
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void RateUsComesOnEveryFourthWinUntilThePlayerRated()
    {
        PlayerPrefs.DeleteAll();
        // Load keeps PlayerPrefs, so the win count builds up across the twelve loads.
        for (int win = 1; win <= 12; win++)
        {
            Gameplay_Script_Handler game = Load(1);
            game.level_complete_dailoug();
            // On wins 4 and 8 the rate-us dialogue replaces level complete. After the rating on
            // win 8, win 12 shows no dialogue.
            Assert.Equal(win == 4 || win == 8, game.RateUsDialogue.activeSelf);
            Assert.Equal(win != 4 && win != 8, game.level_complete.activeSelf);
            if (win == 4) game.NotNowClicked();
            if (win == 8)
            {
                game.RateUsClicked();
                // Load cleared Asked, so the store URL is the first request of this load.
                Assert.StartsWith("OpenURL https://play.google.com/", Host.Asked[0]);
            }
            Assert.True(game.level_complete.activeSelf);
        }
    }

    [Fact]
    public void LevelFailShowsTheFailDialogueAndAnAdLater()
    {
        Gameplay_Script_Handler game = Start(3);
        game.level_fail_test = true;
        // The flag takes effect on the next frame.
        Host.Frame(1f / 30);

        Assert.True(game.level_fail.activeSelf);
        Assert.True(Sounds(game).levelFailSound.isPlaying);
        Assert.False(Sounds(game).gamePlaySound.isPlaying);
        Assert.Equal(new[] { "Vibrate", "logScreen Level No 3Failed" }, Host.Asked);
        Host.Run(2.1f);
        Assert.Equal("showAd 2", Host.Asked.Last());
    }

    [Fact]
    public void OnlyTheFirstOfAWinOrALossCounts()
    {
        // Whichever of a win or a loss comes first blocks the other, and a loss followed by a win
        // adds no XP.
        Gameplay_Script_Handler game = Start(1);
        game.level_complete_dailoug();
        game.level_fail_dailoug();
        Assert.False(game.level_fail.activeSelf);

        game = Start(1);
        game.level_fail_dailoug();
        game.level_complete_dailoug();
        Assert.False(game.level_complete.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("XP"));
    }

    [Fact]
    public void PauseHoldsTheGameAndBothResumesBringItBack()
    {
        Gameplay_Script_Handler game = Start(2);
        // Waits until the objective and controls are out, then presses Escape on one frame.
        Host.Run(3.1f);
        Host.Frame(1f / 30, KeyCode.Escape);
        Assert.True(game.pause_dailoug.activeSelf);
        // Pause slows time to 0.00001 rather than stopping it.
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.All(game.audio, listener => Assert.False(listener.enabled));
        Assert.False(Sounds(game).gamePlaySound.isPlaying);
        Assert.Equal("showAd 3", Host.Asked.Last());

        game.resume_on_settings();
        Assert.False(game.pause_dailoug.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.All(game.audio, listener => Assert.True(listener.enabled));
        Assert.True(Sounds(game).gamePlaySound.isPlaying);

        // The pause button followed by the in-game resume also brings back time 1, with gp_4 left
        // hidden.
        game.pause_game_play();
        game.resume_game_play();
        Assert.False(game.pause_dailoug.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.gp_4.activeSelf);
    }

    [Fact]
    public void RestartHomeAndNextLoadTheirScenes()
    {
        Gameplay_Script_Handler game = Start(1);
        game.restart_game_play();
        game.home();
        game.next_button_pressed();

        // One request per call in order: restart reloads Gameplay, home shows an ad, logs and
        // loads scene 1, and next loads scene 2 after storing level 2.
        Assert.Equal(new[] { "LoadLevel Gameplay", "showAd 1", "logScreen Back to Main Manu", "LoadLevelAsync 1", "LoadSceneAsync 2" }, Host.Asked);
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
    }

    [Fact]
    public void NextStopsAtThirteenAndGoesHomeOnAWatchVideoLevel()
    {
        Gameplay_Script_Handler game = Start(12);
        // From level 12 the first next stores 13, and a second next leaves it at 13.
        game.next_button_pressed();
        game.next_button_pressed();
        Assert.Equal(13, PlayerPrefs.GetInt("Selected_level"));

        GameConstants.isWatchVideoPlayLevel = true;
        try
        {
            Host.Asked.Clear();
            game.next_button_pressed();
            Assert.Equal("LoadLevelAsync 1", Host.Asked.Last());
            Assert.DoesNotContain("LoadSceneAsync 2", Host.Asked);
        }
        finally
        {
            GameConstants.isWatchVideoPlayLevel = false;
        }
    }

    [Fact]
    public void CameraCycleGoesMainSecondThirdMain()
    {
        Gameplay_Script_Handler game = Start(1);
        GameObject[] cameras = { game.main_camera, game.second_camera, game.third_camera };
        // Each press moves one step: second, third, then back to main.
        foreach (int active in new[] { 1, 2, 0 })
        {
            game.change_camera_prespective();
            Assert.Equal(new[] { active == 0, active == 1, active == 2 }, cameras.Select(c => c.activeSelf));
        }
    }

    [Fact]
    public void ResetJeepPutsTheLevelsVehicleBackOnItsWheels()
    {
        Gameplay_Script_Handler game = Start(1);
        Transform car = Level(game).Vehicles[2].transform;
        // Roll 170 turns the car nearly over; ResetCar keeps only the heading of 30.
        car.eulerAngles = new Vector3(0, 30, 170);

        game.ResetJeep();
        Assert.Equal(new Vector3(0, 30, 0), car.eulerAngles);
    }

    [Fact]
    public void ChangeControlShowsSteeringOrArrowsAndSetsTheController()
    {
        Gameplay_Script_Handler game = Start(1);
        RCC_MobileButtons buttons = game.gp_3.transform.parent.parent.GetComponent<RCC_MobileButtons>();

        game.ChangeControl(true);
        Assert.True(game.SteeringControl.activeSelf && !game.ArrowControl.activeSelf);
        // Steering selects controller 2 and arrows select 0.
        Assert.Equal(2, buttons.controllerType);
        game.ChangeControl(false);
        Assert.True(!game.SteeringControl.activeSelf && game.ArrowControl.activeSelf);
        Assert.Equal(0, buttons.controllerType);
    }

    [Fact]
    public void HornPlaysTheHorn()
    {
        Gameplay_Script_Handler game = Start(1);
        game.HornSoundClicked();
        Assert.True(game.HornSound.isPlaying);
    }

    [Fact]
    public void DayLightTurnsAndBrightensAfterItsDelayThenDims()
    {
        Gameplay_Script_Handler game = Start(1);
        Transform sun = game.lts.directionalLight.transform;
        Light light = sun.GetComponent<Light>();
        float angle = sun.eulerAngles.x;
        game.lts.callDay_lightSystem();
        // The sun starts at x 60 and holds its angle and intensity for 4.9 s after the call.
        // Within the next second it brightens and tips.
        Host.Run(4.9f);
        Assert.Equal(1, light.intensity);
        Assert.Equal(angle, sun.eulerAngles.x);

        Host.Run(1);
        Assert.True(light.intensity > 1);
        Assert.True(sun.eulerAngles.x > angle);
        // Past the vertical (90) the light dims.
        Host.Run(3);
        float brightest = light.intensity;
        Host.Run(1);
        Assert.True(light.intensity < brightest);
    }
}
