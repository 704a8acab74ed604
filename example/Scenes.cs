// The scenes, as plain code in place of Unity's scene files: each builder makes the objects that the scripts
// find or are handed. Buttons are blank GUITextures at screen fractions, 60 x 40 in the 800 x 480 layout.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["menu_test"] = MainMenu;
		Engine.scenes["SelectLevel"] = SelectLevel;
		Engine.scenes["Level1"] = () => Level(false);
		Engine.scenes["Level2"] = () => Level(true);
		Engine.scenes["levelcomplete"] = LevelComplete;
		Engine.scenes["LevelFail"] = LevelFailScreen;
	}

	// A tap at the centre of the named texture's screen rect; false when no active object has that texture.
	public static bool Tap(string name)
	{
		GameObject o = GameObject.Find(name);
		if (!o || !o.guiTexture)
			return false;
		Rect r = o.guiTexture.GetScreenRect();
		Engine.Tap(r.x + r.width / 2, r.y + r.height / 2);
		return true;
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GUITexture Tex(string name, float x, float y, GameObject parent = null)
	{
		GUITexture t = Obj(name, x, y, 0, parent).AddComponent<GUITexture>();
		t.pixelInset = new Rect(-30, -20, 60, 40);
		return t;
	}

	static GameObject Tagged(string name, string tag, float x, float z)
	{
		GameObject o = Obj(name, x, 0, z);
		o.tag = tag;
		o.AddComponent<SphereCollider>();
		return o;
	}

	static void MainMenu()
	{
		GameObject configs = Obj("gameConfigs");
		configs.AddComponent<gameConfigs>();
		configs.AddComponent<GSConfig>();
		string[] column = { "settings", "achivment", "play", "moregames", "leaderboard" };
		for (int i = 0; i < column.Length; i++)
			Tex(column[i], 1.2f, .85f - .13f * i);
		Tex("strip", 1.2f, .95f);
		Tex("prw", .3f, .6f);
		menunew menu = Obj("menu").AddComponent<menunew>();
		menu.settingsarr = new GUITexture[] { Tex("optionsbox", .5f, .25f), Tex("home", .4f, .08f), Tex("moregamesn", .6f, .2f), Tex("soundon", .5f, .35f) };

		GameObject train = Obj("menutrain", 0, -2, 10);
		trainmoving moving = train.AddComponent<trainmoving>();
		moving.waypoints = new Transform[] { Obj("waypoint1", 4, -2, 10).transform, Obj("waypoint2", -4, -2, 10).transform };
		moving.Trains = new GameObject[] { Obj("model1", 0, 0, 0, train), Obj("model2", 0, 0, 0, train), Obj("model3", 0, 0, 0, train) };
		Obj("wheel", 0, -.5f, 0, train).AddComponent<tireRevolve>()._z = 5;
	}

	static void SelectLevel()
	{
		Obj("levels").AddComponent<Menu>().levelButtons = new GUITexture[] { Tex("Level1", .3f, .5f), Tex("Level2", .6f, .5f) };
	}

	// Three trains drive along z: the first to "Finish", the second and third to an object tagged "Finish2".
	static void Level(bool rock)
	{
		Obj("StartGame").AddComponent<StartGame>();
		Obj("All Buttons");
		Train("Train", 0, Tagged("Finish", "Untagged", 0, 5));
		Train("Train2", 10, Tagged("Finish2", "Finish2", 10, 3)).SecondTrain = true;
		Train("Train3", 20, Tagged("Finish3", "Finish2", 20, 3)).ThirdTrain = true;
		if (rock)
			Tagged("Rock", "Obstacle", 0, 3);

		wpobstacle obstacle = Tagged("MovingObstacle", "Obstacle", -10, 0).AddComponent<wpobstacle>();
		obstacle.loop = true;
		obstacle.waypoints = new Transform[] { Obj("obstacleWaypoint1", -10).transform, Obj("obstacleWaypoint2", -10, 0, 8).transform };

		GameObject cam = Obj("Camera", 0, 5, -10);
		AngleRotateTrigger turn = cam.AddComponent<AngleRotateTrigger>();
		turn.delay = 1;
		turn.objectToMove = cam;
		turn.targetObj = Obj("CameraTarget", 0, 10, -5).transform;
		turn.targetObj.Rotate(30, 0, 0);
	}

	static AddForce Train(string name, float x, GameObject finish)
	{
		GameObject train = Obj(name, x);
		train.AddComponent<SphereCollider>();
		Obj("frontdir", 0, 0, 1, train);
		Obj("backdir", 0, 0, -1, train);
		Obj("wheel", 0, -.5f, 0, train).AddComponent<tireRevolve>()._x = 5;
		train.AddComponent<AudioSource>();
		sounds clips = train.AddComponent<sounds>();
		clips.TrainHorn = new AudioClip { name = "horn" };
		clips.TrainStartSound = new AudioClip { name = "start" };
		return train.AddComponent<AddForce>();
	}

	// The screen comes before the store page, so that its Start closes the page before the page's own
	// scripts start: they start when the page first opens.
	static void LevelComplete()
	{
		Levelcomplete screen = Obj("levelcomplete").AddComponent<Levelcomplete>();
		Obj("gameConfigs").AddComponent<gameConfigs>();
		Tex("Board", .5f, .5f);
		foreach (string name in new string[] { "Effectposi", "Effectstar1", "Effectstar2", "Effectstar3", "LevelComplete", "raysbig" })
			Obj(name);
		Tex("cup1", .5f, .55f);
		Tex("LevelcomTxt", .286f, 1.2f);
		Tex("LevelStars", .15f, -.2f);
		Tex("Facebook", .1f, .9f);
		// Each button starts one screen to the right of where its tween ends.
		Tex("HomeBTN", 1.65f, .15f);
		Tex("MoreGamesBTN", 1.73f, .15f);
		Tex("PlayBTN", 1.4f, .15f);
		Tex("LB", 1.2f, .15f);
		Tex("ACH", 1.28f, .15f);
		Tex("Store", .79f, 1.2f);
		for (int i = 1; i <= 3; i++)
			Tex("Star" + i, .3f + .1f * i, .7f);
		screen.StorePage = StorePage();
	}

	static void LevelFailScreen()
	{
		LevelFail screen = Obj("levelfail").AddComponent<LevelFail>();
		Obj("gameConfigs").AddComponent<gameConfigs>();
		Tex("StoreBT", .66f, 1.2f);
		Tex("Tryagainbtn", .47f, -.2f);
		Tex("MoreGamesBT", .62f, -.2f);
		Tex("HomeBT", .33f, -.2f);
		Tex("Lvlfail", .25f, 1.2f);
		Tex("BlackScreen", 0, 0);
		Obj("Tryagain");
		screen.StorePage = StorePage();
	}

	static GameObject StorePage()
	{
		GameObject page = Obj("storepage");
		page.AddComponent<Store>();
		JStore store = page.AddComponent<JStore>();
		page.AddComponent<kkstore>();
		Tex("storelist", .5f, .8f, page);
		Tex("boardstore", .5f, .5f, page);
		Tex("Exit_BT", .9f, .45f, page);
		GUITexture[] buy = new GUITexture[6];
		for (int i = 0; i < 6; i++)
			buy[i] = Tex("buy" + (i + 1), .3f + .2f * (i % 3), i < 3 ? .6f : .45f, page);
		store.btn1 = buy[0];
		store.btn2 = buy[1];
		store.btn3 = buy[2];
		store.btn4 = buy[3];
		store.btn5 = buy[4];
		store.btn6 = buy[5];
		return page;
	}
}
