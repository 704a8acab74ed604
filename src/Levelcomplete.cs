/*
 * Runs the level-complete screen. Start caches scene objects and GUI textures, hides the store
 * page and board, sets the star count, then calls tweens(). tweens() slides the buttons in, fades
 * the board back, and schedules the firework and star effects with timed Invoke calls. The star
 * reveals chain through iTween onComplete callbacks (Star1, then Staranim2, then Staranim3), each
 * gated by mystar. Update spins the rays and passes each left click to ClickControl, which
 * hit-tests button rectangles; Store.mee.isStore blocks Home and Play while the store page is
 * open.
 */
using System;
using UnityEngine;

public class Levelcomplete : MonoBehaviour
{
    public static GameObject LevelComp;
    GUITexture LevelcompleteRef, Star1, Star2, Star3;
    public static GUITexture HomeBTN, PlayBTN;
    GUITexture MoreGamesBTN, LevelcomTxt, LevelStars, LB, ACH, Facebook, Storebt, prw, cup1;
    GameObject Effect, Board, raysbig, effstar1, Effectposi, Effectstar1, Effectstar2, Effectstar3;
    public static Levelcomplete mee;
    Color cupColor;
    public GameObject StorePage;
    /// <summary>
    /// Star count, 0 to 3; tweens, Staranim2 and Staranim3 read it to decide whether the second and
    /// third star effects and reveals happen.
    /// </summary>
    int mystar = 0;

    void Start()
    {
        mee = this;
        StorePage.SetActive(false);
        Board = GameObject.Find("Board");
        // Hides the board almost at once so that tweens() can fade it back to full alpha after a
        // 0.2 s delay.
        iTween.FadeTo(Board.gameObject, iTween.Hash("alpha", 0, "time", .1, "delay", 0));
        Effect = Resources.Load("Fireworks") as GameObject;
        effstar1 = Resources.Load("Fireworks2") as GameObject;
        Effectposi = GameObject.Find("Effectposi");
        Effectstar1 = GameObject.Find("Effectstar1");
        Effectstar2 = GameObject.Find("Effectstar2");
        Effectstar3 = GameObject.Find("Effectstar3");
        LevelComp = GameObject.Find("LevelComplete");
        raysbig = GameObject.Find("raysbig");
        cup1 = GUIUtils.FindAndFit("cup1");
        // cupColor starts as the all-zero Color struct, so the cup is invisible until effects()
        // sets it to 0.6 grey at the 2 s mark.
        cupColor.a = 0;
        cup1.guiTexture.color = cupColor;

        HomeBTN = GUIUtils.FindAndFit("HomeBTN");
        MoreGamesBTN = GUIUtils.FindAndFit("MoreGamesBTN");
        PlayBTN = GUIUtils.FindAndFit("PlayBTN");
        LevelcomTxt = GUIUtils.FindAndFit("LevelcomTxt");
        LevelStars = GUIUtils.FindAndFit("LevelStars");
        LB = GUIUtils.FindAndFit("LB");
        ACH = GUIUtils.FindAndFit("ACH");
        Facebook = GUIUtils.FindAndFit("Facebook");
        Storebt = GUIUtils.FindAndFit("Store");
        Star1 = GUIUtils.FindAndFit("Star1");
        Star2 = GUIUtils.FindAndFit("Star2");
        Star3 = GUIUtils.FindAndFit("Star3");
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);
			gameConfigs.mee.hideGplusBar ();
		}

        print("show ad");
        // This must be set before tweens() runs, because tweens reads mystar once to decide
        // whether to schedule stareff2 and stareff3.
        mystar = 3;

        tweens();
    }

    public void tweens()
    {
        iTween.FadeTo(Board.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", .2));
        iTween.MoveTo(LevelcomTxt.gameObject, iTween.Hash("x", 0.286, "y", 0.835, "z", 2, "time", 1, "delay", .3, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(HomeBTN.gameObject, iTween.Hash("x", .65, "time", 1, "delay", .6, "easetype", "easeInBack"));
        iTween.MoveTo(MoreGamesBTN.gameObject, iTween.Hash("x", .73, "y", .15, "time", 1, "delay", .7, "easetype", "easeInBack"));
        iTween.MoveTo(PlayBTN.gameObject, iTween.Hash("x", .4, "time", 1, "delay", .8, "easetype", "easeInBack"));
        iTween.MoveTo(LB.gameObject, iTween.Hash("x", .2, "time", 1, "delay", .6, "easetype", "easeInBack"));
        iTween.MoveTo(ACH.gameObject, iTween.Hash("x", .28, "time", 1, "delay", .7, "easetype", "easeInBack"));
        iTween.MoveTo(LevelStars.gameObject, iTween.Hash("x", 0.15, "y", 0.02, "z", 2, "time", .8, "delay", 0.2, "easetype", "easeInBack"));
        // Star1 starts growing after 2.8 s and finishes at 3.3 s. Staranim2 then starts Star2,
        // which finishes at 3.8 s and starts Star3, so each star appears about half a second after
        // the previous one.
        iTween.ScaleTo(Star1.gameObject, iTween.Hash("x", 0, "time", .5, "delay", 2.8, "onComplete", "Staranim2", "onCompleteTarget", gameObject));
        iTween.FadeTo(Star1.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 2.8));
        iTween.MoveTo(Storebt.gameObject, iTween.Hash("x", 0.79, "y", 0.87, "z", 2, "time", 1, "delay", 0.8, "easetype", "easeInBack"));
        iTween.ScaleTo(cup1.gameObject, iTween.Hash("x", 0, "y", 0, "z", 1, "time", .5, "delay", 2));
        // The fireworks come at 2 s and the star sparkles at 3, 3.5 and 4 s, about when each star
        // reveal starts.
        Invoke("effects", 2);
        Invoke("stareff1", 3);
        if (mystar >= 2)
        {
            Invoke("stareff2", 3.5f);
        }
        if (mystar >= 3)
        {
            Invoke("stareff3", 4);
        }
        // Uses the saved unlocked-level count as the leaderboard score.
        PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        Invoke("ShowAd", .1f);
        Invoke("CheckAch", 2);
    }

    void CheckAch()
    {
        GSConfig.checkAchievments();
    }
    void ShowAd()
    {
    }
    void stareff1()
    {
        // Each sparkle copy is destroyed after one second, so repeated calls do not pile up
        // objects.
        GameObject tempeff = Instantiate(effstar1, Effectstar1.transform.position, Effectstar1.transform.rotation) as GameObject;
        Destroy(tempeff, 1f);
    }
    void stareff2()
    {
        GameObject tempeff = Instantiate(effstar1, Effectstar2.transform.position, Effectstar2.transform.rotation) as GameObject;
        Destroy(tempeff, 1f);
    }
    void stareff3()
    {
        GameObject tempeff = Instantiate(effstar1, Effectstar3.transform.position, Effectstar3.transform.rotation) as GameObject;
        Destroy(tempeff, 1f);
    }
    void effects()
    {
        // Besides spawning the fireworks, this lights the cup to 0.6 grey at 60% alpha at the same
        // moment.
        GameObject tempeff = Instantiate(Effect, Effectposi.transform.position, Effectposi.transform.rotation) as GameObject;
        cupColor.r = .6f;
        cupColor.g = .6f;
        cupColor.b = .6f;
        cupColor.a = .6f;
        cup1.guiTexture.color = cupColor;
        Destroy(tempeff, 1f);
    }
    /// <summary>
    /// Runs as Star1's scale-complete callback, and itself hands off to Staranim3, so a missing
    /// star stops the rest of the chain.
    /// </summary>
    void Staranim2()
    {
        if (mystar >= 2)
        {
            iTween.ScaleTo(Star2.gameObject, iTween.Hash("x", 0, "y", 0, "z", 1, "time", .5, "delay", 0, "onComplete", "Staranim3", "onCompleteTarget", gameObject));
            iTween.FadeTo(Star2.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 0));
        }
    }
    void Staranim3()
    {
        if (mystar >= 3)
        {
            iTween.ScaleTo(Star3.gameObject, iTween.Hash("x", 0, "y", 0, "z", 1, "time", .5, "delay", 0));
            iTween.FadeTo(Star3.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 0));
        }
    }
    void Update()
    {
        // Turns 0.05 degrees per frame, so the spin speed depends on the frame rate.
        raysbig.transform.Rotate(0, 0, .05f);
        if(Input.GetMouseButtonDown(0))
        	ClickControl(Input.mousePosition);
    }

    /// <summary>
    /// Each button is tested separately with no else. Opening the store sets isStore before the
    /// Home test, so one click cannot both open the store and leave the scene.
    /// </summary>
    void ClickControl(Vector2 position)
    {
		if(Storebt.GetScreenRect().Contains(position)) {
			iTween.MoveTo(StorePage.gameObject, iTween.Hash("x", 0, "time", .5, "delay", 0));
			StorePage.SetActive(true);
			Store.mee.isStore = true;
		}
		if (HomeBTN.GetScreenRect().Contains(position) && Store.mee.isStore == false)
        {
            Application.LoadLevel("menu_test");
        }
		if (ACH.GetScreenRect ().Contains (position)) {
			print ("ach");
			// When the player is not signed in, the click only starts authentication, and a second
			// click is needed to show the achievements.
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
			} else {
				PlayGameServices.showAchievements ();
			}
		}
		if(LB.GetScreenRect().Contains(position)) {
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
			} else {
				PlayGameServices.showLeaderboard (GSConfig.LB_1);
			}
			print("lb");
		}
		
        if (MoreGamesBTN.GetScreenRect().Contains(position))
        {
		gameConfigs.moreGames();
            print("mg");
        }
        print(Menu.CurrentLevel + ":..lvno.:" + PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
			// Play needs the button active and the store closed. The scene name is built from the
			// current level, for example CurrentLevel 4 gives "Level4".
			if(PlayBTN.GetScreenRect().Contains(position) && PlayBTN.gameObject.activeInHierarchy && Store.mee.isStore == false)
			{
				Menu.LevelNo = "Level" + Menu.CurrentLevel;
				Application.LoadLevel(Menu.LevelNo);
            // This write runs after LoadLevel returns, so the unlocked-level value is still saved
            // when Play starts the next level; replaying an earlier level never lowers it.
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, Math.Max(Menu.CurrentLevel, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)));
			
		
		}
    }
}
