using System;
using UnityEngine;

/// <summary>
/// The start: does the part of Unity and of the player. Stores the chosen level as the level menu
/// would, builds the gameplay scene, runs frames of 1/30 s and plays the level through.
/// </summary>
public static class Program
{
    // Runs frames until done, failing after a minute in which nothing happened.
    public static void Until(Func<bool> done)
    {
        for (int frame = 0; !done(); frame++)
        {
            if (frame > 30 * 60) throw new TimeoutException("nothing happened for a minute");
            Host.Frame(1f / 30);
        }
    }

    public static void Main(string[] args)
    {
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        PlayerPrefs.SetInt("Selected_level", level);
        Gameplay_Script_Handler game = GameplayScene.Build();

        Until(() => game.objective_dailoug.activeSelf);
        Console.WriteLine("Objective: " + GameplayScene.Objective(game));
        game.Ok_dailoug_pressed();

        LevelsArchitecture la = game.totalLevels[level].GetComponent<LevelsArchitecture>();
        for (int spot = 0; spot < la.ParkingObjects.Length; spot++)
        {
            Host.Run(2);
            la.Vehicles[GameConstants.vehicleNo].transform.position = la.ParkingObjects[spot].transform.position;
            bool last = spot == la.ParkingObjects.Length - 1;
            la.Parking_Done(last);
            if (!last)
            {
                Console.WriteLine("Objective: " + GameplayScene.Objective(game));
                game.Ok_dailoug_pressed();
            }
        }

        Until(() => game.level_complete.activeSelf);
        Console.WriteLine("Level " + level + " complete with the " + la.Vehicles[GameConstants.vehicleNo].name
            + ": XP " + PlayerPrefs.GetInt("XP") + ", unlockLevel " + PlayerPrefs.GetInt("unlockLevel", 1));
        game.next_button_pressed();
        Console.WriteLine("Next asked for: " + Host.Asked[Host.Asked.Count - 1]);
    }
}
