/// <summary>
/// State shared between scenes. Static fields outlive scene loads, so each scene reads what the
/// one before it left.
/// </summary>
public static class GameConstant {

	public static bool storeButton;
	public static bool isEnd;
	public static bool timesUp;
	public static bool gameOver;
	public static bool levelClear;
	public static bool TargetEscaped;
	public static bool bulletFired;
	public static bool killGoodCivilian;
	public static bool zoomed;

	public static int storeScene;
	public static int SelectedLevel;
	public static int killsCount;
	public static int kills;
	public static int headshots;
	public static int BuletsGiven;

	public static float timer;
}
