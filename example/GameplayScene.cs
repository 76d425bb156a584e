/*
 * Builds, in code, the object tree that Gameplay_Script_Handler and LevelsArchitecture read. Build
 * makes one GamePlay root carrying the handler, clock, sound manager and daylight script. It adds
 * a canvas holding the dialogues and the mobile buttons, three cameras, and twelve inactive levels
 * made by Level. Each level has eight vehicles, two parking spots, spawn points, helicopter pieces
 * and control objects. Callers store Selected_level in PlayerPrefs before Build and let Host run
 * frames afterwards, so the scripts wake and pick their level.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay scene as the Unity scene holds it: the objects that the scripts look up and the
/// inspector values they read, for all 12 levels. Plain empty objects stand for the art.
/// </summary>
public static class GameplayScene
{
    /// <summary>
    /// Parallel to categories: index i names vehicle slot i and categories[i] is its driving
    /// behaviour. For example, slot 2 is Pickup with Offroad, and slot 4 is Truck with Simulator.
    /// </summary>
    static readonly string[] vehicleNames = { "Jeep", "Sports car", "Pickup", "Army jeep", "Truck", "Bike", "Dirt bike", "Helicopter" };
    static readonly RCC_Settings.BehaviorType[] categories =
    {
        RCC_Settings.BehaviorType.Racing, RCC_Settings.BehaviorType.Racing, RCC_Settings.BehaviorType.Offroad, RCC_Settings.BehaviorType.Offroad,
        RCC_Settings.BehaviorType.Simulator, RCC_Settings.BehaviorType.Racing, RCC_Settings.BehaviorType.Racing, RCC_Settings.BehaviorType.Simulator
    };

    /// <summary>
    /// The object is parented before it is deactivated. Components that callers add afterwards are
    /// woken by the next Host.Frame, but only if the object is active in the hierarchy.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        if (!active) g.SetActive(false);
        return g;
    }

    // The objective dialogue's text, where Gameplay_Script_Handler writes it.
    public static string Objective(Gameplay_Script_Handler game)
    {
        // Relies on the order of the Make calls in Build: child 0 is Title and child 1 is Panel,
        // whose child 0 holds the Text.
        return game.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
    }

    /// <summary>
    /// Each call adds a separate AudioSource to the same object, so the four sounds and the horn
    /// never share playing state.
    /// </summary>
    static AudioSource Sound(GameObject g)
    {
        return g.AddComponent<AudioSource>();
    }

    public static Gameplay_Script_Handler Build()
    {
        GameObject gamePlay = Make("GamePlay");
        Gameplay_Script_Handler game = gamePlay.AddComponent<Gameplay_Script_Handler>();
        gamePlay.AddComponent<TimeScript>();
        soundManagerGamePlay sounds = gamePlay.AddComponent<soundManagerGamePlay>();
        sounds.gamePlaySound = Sound(gamePlay);
        sounds.buttonClickedSound = Sound(gamePlay);
        sounds.levelFailSound = Sound(gamePlay);
        sounds.levelCompleteSound = Sound(gamePlay);
        // The handler's click and the sound manager's click are the same AudioSource.
        game.ButtonClick = sounds.buttonClickedSound;
        game.HornSound = Sound(gamePlay);

        LevelTimer_System dayLight = gamePlay.AddComponent<LevelTimer_System>();
        dayLight.directionalLight = Make("Directional Light");
        dayLight.directionalLight.AddComponent<Light>();
        dayLight.directionalLight.transform.eulerAngles = new Vector3(60, 330, 0);
        // The tests expect the light to stay put for about 5 s after it is started, in step with
        // this value.
        dayLight.directionalLight_Rotation_TimingLevel = 5;
        dayLight.dividingFactor = 0.1f;
        dayLight.factor_ForIntensity = 0.001f;
        game.skyboxrotation = true;

        GameObject canvas = Make("Canvas");
        // Starts hidden; the tests see it appear about 2 s into the level.
        game.objective_dailoug = Make("Objective", canvas, false);
        Make("Title", game.objective_dailoug);
        Make("Text", Make("Panel", game.objective_dailoug)).AddComponent<Text>();
        GameObject buttons = Make("MobileButtons", canvas);
        buttons.AddComponent<RCC_MobileButtons>();
        // The gp buttons sit two levels under the RCC_MobileButtons object, and the tests reach it
        // through parent.parent. Removing this Panel would break that lookup.
        GameObject panel = Make("Panel", buttons);
        game.gp_1 = Make("gp_1", panel);
        game.gp_2 = Make("gp_2", panel);
        game.gp_3 = Make("gp_3", panel);
        game.gp_4 = Make("gp_4", panel);
        // Arrows start shown and steering hidden; ChangeControl swaps them.
        game.SteeringControl = Make("Steering", panel, false);
        game.ArrowControl = Make("Arrows", panel);
        game.PauseControls = Make("PauseControls", canvas);
        game.pause_dailoug = Make("Pause", canvas, false);
        game.level_fail = Make("LevelFail", canvas, false);
        game.level_complete = Make("LevelComplete", canvas, false);
        game.RateUsDialogue = Make("RateUs", canvas, false);

        game.main_camera = Make("Main Camera");
        // Only the main camera starts active, and the count below matches these three cameras.
        game.second_camera = Make("Second Camera", null, false);
        game.third_camera = Make("Third Camera", null, false);
        foreach (GameObject camera in new[] { game.main_camera, game.second_camera, game.third_camera })
            camera.AddComponent<AudioListener>();
        game.totalCamerasUsed_MainCameras = 3;

        // Slot 0 stays null so that level n sits at index n, the same number that Selected_level
        // holds.
        game.totalLevels = new GameObject[13];
        for (int n = 1; n <= 12; n++)
            game.totalLevels[n] = Level(n, game);
        return game;
    }

    static GameObject Level(int n, Gameplay_Script_Handler game)
    {
        // Every level starts inactive; only the one selected is switched on.
        GameObject level = Make("Level " + n, null, false);
        LevelsArchitecture la = level.AddComponent<LevelsArchitecture>();
        la.timerval = 120;
        la.GamePlayScript = game.gameObject;
        la.GpButtons = new[] { game.gp_1, game.gp_2, game.gp_3, game.gp_4 };
        // Every level receives the same array instance, so a change made through one level shows
        // in all of them.
        la.vehicleCategory = categories;
        la.Vehicles = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            la.Vehicles[i] = Make(vehicleNames[i], level, false);
            // All eight vehicles carry this tag but start inactive. FindWithTag only finds active
            // objects, so it returns the vehicle the level turned on.
            la.Vehicles[i].tag = "Player";
            la.Vehicles[i].AddComponent<RCC_CarControllerV3>();
            for (int c = 0; c < 8; c++) Make("Part " + c, la.Vehicles[i]);
        }
        la.Total_Parkings = 2;
        // The first spot starts active and the second hidden; parking on the first brings out the
        // second, as Total_Parkings and the array length of 2 agree.
        la.ParkingObjects = new[] { Make("Parking 1", level), Make("Parking 2", level, false) };
        la.ParkingObjects[0].transform.position = new Vector3(0, 0, 100);
        la.ParkingObjects[1].transform.position = new Vector3(60, 0, 160);
        la.middleparking = "Well parked! Now drive on to the next parking spot.";
        la.truckspawn = Make("Spawn", level).transform;
        la.truckspawn2 = Make("Spawn 2", level).transform;
        // The level 4 test expects the truck to be moved exactly onto this point after the first
        // parking.
        la.truckspawn2.position = new Vector3(50, 0, 120);
        la.truckspawn2.eulerAngles = new Vector3(0, 90, 0);

        la.DummyTruck = Make("Dummy Truck", level);
        la.HelicopterSpawnPos = Make("Helicopter Spawn", level);
        // The level 6 test expects the helicopter model to be placed here.
        la.HelicopterSpawnPos.transform.position = new Vector3(0, 20, 150);
        la.HeliModal = Make("Heli Model", level);
        la.HelicopterData = Make("Helicopter Data", level, false);
        la.DummyHeli = Make("Dummy Heli", level);
        la.Helicopter = Make("Helicopter Rig", level);
        // Must stay the rig's first child: the tests read GetChild(0) and expect it to be switched
        // on with the helicopter.
        Make("Rotor", la.Helicopter, false);
        la.HeliSound = Make("Heli Sound", level);
        la.Helicontrol = Make("Heli Controls", level, false);
        la.Rcccontrol = Make("Car Controls", level, false);
        la.BikeControls = Make("Bike Controls", level, false);
        la.BikeData = Make("Bike Data", level, false);
        la.HeliArrow = Make("Arrow", level);
        // The arrow points at the first spot and is retargeted to the second after a middle
        // parking.
        la.HeliArrow.AddComponent<Arrowm>().target = la.ParkingObjects[0].transform;
        la.RcMainCam = Make("RCC Camera", level, false);
        la.RcMainCam.AddComponent<RCC_Camera>();
        la.bikeCam = Make("Bike Camera", level).AddComponent<BikeCamera>();
        la.resetButton = Make("Reset", level);
        la.cutScene = Make("Cutscene", level);
        la.SceneStart = Make("Scene Start", level, false);
        // The helicopter level shows its vehicle only after this delay.
        la.cutSceneDelay = 4;
        la.woodenBridgeTriger = Make("Wooden Bridge", level);
        return level;
    }
}
