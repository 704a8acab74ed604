/*
 * Moves a train each frame along the line from its "backdir" child to its "frontdir" child while
 * shared static flags allow it, and reacts to collisions. Reaching "Finish" advances
 * Menu.CurrentLevel and loads the level-complete scene. Hitting an "Obstacle" spawns an explosion
 * and loads the fail scene. Start resets the static flags and speeds, and Update moves the train
 * only once other code sets TrainStart.
 */
using UnityEngine;

public class AddForce : MonoBehaviour {

	GameObject fr;
	GameObject bk;

	public static bool TrainStart;
	public static string Levels;
	public static bool Traincrash;

	GameObject blast;

	public static bool Timer;
	
	private string levelCompleteScene = "levelcomplete";

	GameObject AllButtons;

	public static bool TrainMove;
	public bool SecondTrain;
	public bool ThirdTrain;

	public float Speed = 0.043f;
	/// <summary>
	/// Speed2 and Speed3 are static, so every second or third train shares one speed, and zeroing
	/// it stops them all.
	/// </summary>
	public static float Speed2 = 0.040f;
	public static float Speed3 = 0.039f;

	private Vector3 dir;
	public static AddForce instance;

	// Use this for initialization
	void Start () 
	{
		// Holds the last AddForce whose Start ran.
		instance = this;
		
		Speed2 = 0.040f;
		Speed3 = 0.039f;
		Timer = false;
		TrainStart = false;
		Traincrash = false;
		TrainMove = false;
		
		blast = Resources.Load("Explosion") as GameObject;
		
		AllButtons = GameObject.Find ("All Buttons");
		
		// For example, LevelNum 3 gives "Level3", the scene that LoadLevel reloads.
		Levels = "Level" + StartGame.LevelNum;
		

	    fr = transform.FindChild("frontdir").gameObject;
		bk = transform.FindChild("backdir").gameObject;
        

		// Keeps the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Awake()
	{
		Application.targetFrameRate = 60;
	}
	// Update is called once per frame
	void Update () 
	{
		// TrainMove is set on reaching Finish, so movement also stops after finishing.
		if(TrainStart==true && Traincrash==false && TrainMove==false )
		{
			// Normalizing makes each step equal to the speed, for example 0.043 units per frame,
			// not scaled by frame time.
			dir = (fr.transform.position- bk.transform.position) ;
			dir.Normalize();
			// If both SecondTrain and ThirdTrain are set, SecondTrain wins.
			if(SecondTrain==false && ThirdTrain==false)
			{
				transform.position += dir*Speed;
			}
			else if(SecondTrain)
			{
				transform.position += dir*Speed2;
			}
			else if(ThirdTrain)
			{
				transform.position += dir*Speed3;
			}
		}
	}
	void LoadLevel()
	{
		Application.LoadLevel(Levels);
	}
	void OnCollisionEnter(Collision col)
	{
		 if(col.gameObject.tag=="Finish2" && SecondTrain==true)
		{
			Speed2=0;
			print(Speed2 + ":=speed2..");
		}
		if(col.gameObject.tag=="Finish2" && ThirdTrain==true)
		{
			Speed3=0;
			print(Speed3 + ":=speed3..");
		}
		
		if(col.gameObject.tag=="Finish2")
		{
			Speed=0;
		}
		if(col.gameObject.name=="Finish")
		{
                if (Menu.CurrentLevel >= 30)
                {

                    Menu.CurrentLevel++;
                }
                else
                {
                    Menu.CurrentLevel++;
                }

			Application.LoadLevel(levelCompleteScene);

			// These still run after the scene load is requested.
			Speed = 0;
			TrainMove=true;

			print("finished");
        }

		if(col.gameObject.tag=="Obstacle")
		{
		
			CheckTraincrash();
		}
	}

	/// <summary>
	/// Besides stopping the train, this hides the buttons, resets RotateArrow.index and sets
	/// StartGame.initTime to 30 before loading LevelFail. The explosion is destroyed after 2
	/// seconds.
	/// </summary>
	public void CheckTraincrash()
	{
		
		Speed = 0;
		Traincrash=true;
		if(AllButtons)
		{
			AllButtons.SetActive(false);
		}
		RotateArrow.index = 0;

		GameObject go1 = (GameObject)Instantiate(blast, transform.position, Quaternion.identity);
		Destroy(go1,2);

		StartGame.initTime = 30;
		Application.LoadLevel("LevelFail");
	}

	void ShowAd()
	{
		print("show ad");
		if(gameConfigs.mee != null) 
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	}
}
