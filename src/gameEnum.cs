using System.Linq;

public class gameEnum
{
	// PlayerPrefs key of the highest level the player may open.
	public const string LevelsUnlocked = "LevelsUnlocked";

	// Seconds for each of the 30 levels.
	public static int[] RemainingTimes = Enumerable.Repeat(30, 30).ToArray();
}
