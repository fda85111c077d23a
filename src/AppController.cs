/// <summary>
/// Values kept across scene loads for the watched-video credit: GameOver sets videoWatched, SharkMouth
/// counts menkilled, and GameManager.Start reads both.
/// </summary>
public class AppController
{
	public static bool videoWatched;
	public static int menkilled;
}
