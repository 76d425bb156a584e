/*
 * Sets up one level's vehicle, controls and parking sequence. Awake reads the level and starts
 * CutScene, which hides buttons, waits on helicopter levels, then calls ActualScene. ActualScene
 * picks a truck, bike, helicopter or car and writes GameConstants.vehicleNo, the index used into
 * Vehicles. simplestart shows the objective after two seconds and enables the matching controls a
 * second later. Parking triggers call Parking_Done. The last one leads to level_complete_dailoug;
 * the others activate the next parking spot, and on some levels they swap the vehicle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelsArchitecture : MonoBehaviour
{
    /// <summary>
    /// Copied into TimeScript.TimerVal in Start.
    /// </summary>
    public float timerval;
    /// <summary>
    /// Vehicles slots used here: 0 to 3 for cars, 4 for the truck, 5 and 6 for bikes, 7 for the
    /// helicopter.
    /// </summary>
    public GameObject[] Vehicles, ParkingObjects;
    public GameObject DummyTruck, HelicopterSpawnPos, HeliModal, HelicopterData, DummyHeli, Helicopter, HeliSound, Helicontrol, Rcccontrol, BikeControls, BikeData, HeliArrow, GamePlayScript, RcMainCam;
    public BikeCamera bikeCam;
    public int Total_Parkings;
    /// <summary>
    /// Index of the next parking spot, starting at 1 because ParkingObjects[0] is the first target.
    /// TruckActive uses truckspawn2 once it exceeds 1.
    /// </summary>
    public int Counter = 1;
    public string middleparking;
    public GameObject[] GpButtons;
    public Transform truckspawn, truckspawn2;
    public GameObject arrow, startCameraAnim, resetButton, SceneStart, cutScene;
    public float cutSceneDelay;
    public int selectedLevel_Prefs;
    public GameObject woodenBridgeTriger;
    /// <summary>
    /// Indexed by GameConstants.vehicleNo in Gameplay_Script_Handler.loadNextLevel.
    /// </summary>
    public RCC_Settings.BehaviorType[] vehicleCategory;
    private void Awake()
    {
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        // A coroutine runs synchronously until its first yield, so outside levels 6 and 10 the
        // vehicle is chosen before Awake returns.
        StartCoroutine(CutScene());
    }

    /// <summary>
    /// Levels 3 and 11 use the truck, 2 and 8 the bike, 6 and 10 the helicopter (with the bridge
    /// trigger off); every other level uses a car.
    /// </summary>
    public void ActualScene()
    {
        if (selectedLevel_Prefs == 3 || selectedLevel_Prefs == 11)
        {
            TruckActive();
        }
        else if(selectedLevel_Prefs == 2 || selectedLevel_Prefs == 8)
        {
            BikeActive();
        }
        else if (selectedLevel_Prefs == 6 || selectedLevel_Prefs == 10)
        {
            woodenBridgeTriger.SetActive(false);
            HelicopterActive();
        }
        else
        {
            CarActive();
        }
        StartCoroutine("simplestart");
    }

    IEnumerator CutScene()
    {
        ButtonsDeActive();
        if (selectedLevel_Prefs == 6 || selectedLevel_Prefs == 10)
        {
            yield return new WaitForSeconds(cutSceneDelay);
            cutScene.SetActive(false);
            SceneStart.SetActive(true);
        }
        ActualScene();
    }
    /// <summary>
    /// Each branch waits 2 seconds, shows the objective, waits 1 more second, then enables its own
    /// control set before showing the buttons.
    /// </summary>
    IEnumerator simplestart()
    {
        if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 8)
        {
           
            yield return new WaitForSeconds(2);
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug();
            yield return new WaitForSeconds(1);
            BikeControls.SetActive(true);
        }
        else if(selectedLevel_Prefs == 6 || selectedLevel_Prefs == 10)
        {
            yield return new WaitForSeconds(2);
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug();
            yield return new WaitForSeconds(1);
            Helicontrol.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(2);
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug();
            yield return new WaitForSeconds(1);
            Rcccontrol.SetActive(true);
        }
        ButtonsActive();
    }


    void Start()
    {
        GamePlayScript.GetComponent<TimeScript>().TimerVal = timerval;
    }




    IEnumerator GameComplete()
    {
        ButtonsDeActive();
        yield return new WaitForSeconds(1);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
    }
    /// <summary>
    /// Non-last parking shows middleparking, which also pauses the timer, then activates
    /// ParkingObjects[Counter], points HeliArrow at it and advances Counter.
    /// </summary>
    public void Parking_Done(bool last)
    {
        if (last)
        {
            StartCoroutine("GameComplete");
        }
        else
        {
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug_InGame(middleparking);
            ParkingObjects[Counter].SetActive(true);
            HeliArrow.GetComponent<Arrowm>().target = ParkingObjects[Counter].transform;
          
            Counter++;
            // ParkVehicleInTruck runs for every level except 1, 2, 3 and 9.
            if(selectedLevel_Prefs!=1)
            {
                if(selectedLevel_Prefs!=2)
                {
                    if(selectedLevel_Prefs!=3)
                    {
                        if(selectedLevel_Prefs!=9)
                        {
                            StartCoroutine(ParkVehicleInTruck());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Levels 4 and 5 hide the car and the dummy truck and spawn the truck. Counter is already 2
    /// after the first parking, so it appears at truckspawn2. Levels 6 and 10 wait a second, then
    /// replace the dummy helicopter with the real one at its spawn point and switch from RCC
    /// controls and camera to helicopter controls.
    /// </summary>
    IEnumerator ParkVehicleInTruck()
    {

        if (selectedLevel_Prefs == 4 || selectedLevel_Prefs == 5)
        {
            Vehicles[GameConstants.vehicleNo].SetActive(false);
            DummyTruck.SetActive(false);
            TruckActive();
        }
        if(selectedLevel_Prefs==6 || selectedLevel_Prefs==10)
        {
            yield return new WaitForSeconds(1.0f);
            DummyHeli.SetActive(false);
            HelicopterData.SetActive(true);
            HeliModal.transform.position = HelicopterSpawnPos.transform.position;
            HeliModal.transform.rotation = HelicopterSpawnPos.transform.rotation;
            Helicontrol.SetActive(true);
            Rcccontrol.SetActive(false);
            RcMainCam.SetActive(false);
            Helicopter.transform.GetChild(0).gameObject.SetActive(true);
        }
        resetButton.SetActive(false);
    }

    public void ButtonsActive()
    {
        for(int i=0;i<GpButtons.Length;i++)
        {  
            GpButtons[i].SetActive(true);
        }
    }
    public void ButtonsDeActive()
    {
        for (int i = 0; i < GpButtons.Length; i++)
        {
            GpButtons[i].SetActive(false);
        }
    }

    /// <summary>
    /// After three seconds, hides the vehicle's eighth child and hands the RCC camera the vehicle.
    /// </summary>
    IEnumerator CameraAnim()
    {
        yield return new WaitForSeconds(3);
        Vehicles[GameConstants.vehicleNo].transform.GetChild(7).gameObject.SetActive(false);
        RcMainCam.SetActive(true);
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[GameConstants.vehicleNo]);
    }

    public void ResetVehicle()
    {
        Vehicles[GameConstants.vehicleNo].GetComponent<RCC_CarControllerV3>().ResetCar();
    }
    public void TruckActive()
    {

        GameConstants.vehicleNo = 4;
        Vehicles[GameConstants.vehicleNo].SetActive(true);
        // Counter above 1 means a parking is already done, so the truck respawns at the second
        // point. Otherwise it starts at truckspawn with the first parking spot shown.
        if (Counter > 1)
        {
            Vehicles[GameConstants.vehicleNo].transform.position = truckspawn2.position;
            Vehicles[GameConstants.vehicleNo].transform.eulerAngles = truckspawn2.eulerAngles;
        }
        else
        {
            Vehicles[GameConstants.vehicleNo].transform.position = truckspawn.position;
            Vehicles[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.eulerAngles;
            ParkingObjects[0].SetActive(true);
        }
        RcMainCam.SetActive(true);
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[GameConstants.vehicleNo]);
    }
    /// <summary>
    /// Level 2 uses slot 5 and level 8 uses slot 6; any other level keeps the previous vehicleNo.
    /// </summary>
    public void BikeActive()
    {
        BikeData.SetActive(true);
        if (selectedLevel_Prefs == 2)
        {
            GameConstants.vehicleNo = 5;
        }
        else if (selectedLevel_Prefs == 8)
        {
            GameConstants.vehicleNo = 6;
        }
        Vehicles[GameConstants.vehicleNo].SetActive(true);
        bikeCam.target = Vehicles[GameConstants.vehicleNo].transform;
        bikeCam.StartCam();
        Vehicles[GameConstants.vehicleNo].transform.position = truckspawn.position;
        Vehicles[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.eulerAngles;
    }
    public void HelicopterActive()
    {
        GameConstants.vehicleNo = 7;
        Vehicles[GameConstants.vehicleNo].SetActive(true);
        HeliArrow.GetComponent<Arrowm>().target = ParkingObjects[0].transform;

    }
    /// <summary>
    /// Levels 1 and 9 use slot 2, level 4 slot 0, levels 5 and 12 slot 3, and level 7 slot 1. Other
    /// levels keep the current vehicleNo.
    /// </summary>
    public void CarActive()
    {
        if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 9)
        {
            GameConstants.vehicleNo = 2;
        }
        else if (selectedLevel_Prefs == 4)
        {
            GameConstants.vehicleNo = 0;
        }
        else if (selectedLevel_Prefs == 5 || selectedLevel_Prefs == 12)
        {
            GameConstants.vehicleNo = 3;
        }
        else if (selectedLevel_Prefs == 7)
        {
            GameConstants.vehicleNo = 1;
        }
        Vehicles[GameConstants.vehicleNo].SetActive(true);
        Vehicles[GameConstants.vehicleNo].transform.position = truckspawn.position;
        Vehicles[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.eulerAngles;
        StartCoroutine(CameraAnim());
    }
}
