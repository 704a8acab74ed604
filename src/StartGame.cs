using UnityEngine;

/// <summary>
/// The level's countdown: the train starts after initTime plus the seconds bought in the store.
/// </summary>
public class StartGame : MonoBehaviour
{
	public static int LevelNum;
	public static int initTime = 30;

	void Awake()
	{
		LevelNum = Menu.CurrentLevel;
	}

	void Start()
	{
		Invoke("TrainGo", initTime + PlayerPrefs.GetInt("Time"));
	}

	void TrainGo()
	{
		AddForce.TrainStart = true;
		print("train start");
	}
}
