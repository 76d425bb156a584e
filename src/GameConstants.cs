/// <summary>
/// Static flags and numbers shared across scenes; GameJustStarted starts true.
/// </summary>
public class GameConstants {
	public static bool GameJustStarted = true;

	public static bool isWatchVideoPlayLevel;

	public static bool isLevelsScreenNo;
	public static int levelsScreenNo;

	public static int vehicleNo;
	
}
