/*
 * Starts the Play Games service on Start and records a successful sign-in in the static isSignG
 * through the authentication event. checkAchievments reads the unlocked-level count from
 * PlayerPrefs and unlocks achievements at levels 4, 8, 15, 25 and 30.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {
	
	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	
	public static bool isSignG;
	// Use this for initialization
	void Start () 
	{
		PlayGameServices.init ("YOUR_PLAY_GAMES_APP_ID", true, true, true);
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnDisable()
	{
		// Removing the handler stops the static event from calling into this component after it is
		// disabled.
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}
	
	void authenticationSucceededEvent(string param)
	{
		isSignG = true;
	}
	
	/// <summary>
	/// The checks add up: a count of 15 unlocks ACH_1 to ACH_3. A missing key reads as 0, so
	/// nothing unlocks.
	/// </summary>
	public static void checkAchievments()
	{
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
		{
			PlayGameServices.unlockAchievement(ACH_1, true);
			Debug.Log("Ach1");
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
		{	
			PlayGameServices.unlockAchievement(ACH_2, true);
			Debug.Log("Ach2");
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 15)
		{	
			PlayGameServices.unlockAchievement(ACH_3, true);
			Debug.Log("Ach3");
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 25){
			
			PlayGameServices.unlockAchievement(ACH_4, true);
			Debug.Log("Ach4");
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 30)
		{	
			PlayGameServices.unlockAchievement(ACH_5, true);
			Debug.Log("Ach5");
		}
	}
}
