using UnityEngine;

/// <summary>
/// Ads and the more-games page. The ad network and the Google+ sign-in bar are not here: both only log.
/// </summary>
public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;

	public const string MENU_page = "MENU_page";
	public const string LEVELFAIL_page = "LEVELFAIL_page";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

	// PlayerPrefs key, "true" once the no-ads product is bought.
	public const string NoAdsDone = "NoAdsDone";

	public static string moreGamesURL = "YOUR_MORE_GAMES_URL";

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page)
	{
		if(PlayerPrefs.GetString(NoAdsDone) != "true")
		{
			Debug.Log("ad: " + page);
		}
	}

	public void hideGplusBar()
	{
		Debug.Log("hide G+ bar");
	}

	public static void moreGames()
	{
		Application.OpenURL(moreGamesURL);
	}
}
