/*
 * Drives the level-failed screen. Start finds and fits its GUI textures, stretches the black
 * backdrop over the screen, hides the store page, notifies gameConfigs.mee, and slides the title
 * and buttons into place with iTween. Update passes each left-button press to ClickControl, which
 * tests it against each button's screen rect. A hit goes to the menu, opens the store page,
 * reloads the level or shows more games.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour
{
	private GUITexture Lvlfail;
	public static GameObject Tryagain;
	private GUITexture Tryagainbtn;
	private GUITexture MoreGamesBT;
    private GUITexture HomeBT;
    private GUITexture StoreBT;
	public static GUITexture BlackScreen;
	public GameObject StorePage;
	void Start()
	{
		
		StoreBT = GUIUtils.FindAndFit("StoreBT");
		Tryagainbtn = GUIUtils.FindAndFit("Tryagainbtn");

		MoreGamesBT  = GUIUtils.FindAndFit("MoreGamesBT");
        HomeBT = GUIUtils.FindAndFit("HomeBT");
		Lvlfail   = GUIUtils.FindAndFit("Lvlfail");
		BlackScreen   = GUIUtils.FindAndFit("BlackScreen");
		// Sizing the inset from Screen.width and Screen.height covers the whole screen at any
		// resolution, for example 1280 by 720.
		BlackScreen.guiTexture.pixelInset = new Rect(0, 0, Screen.width,Screen.height);
		Tryagain  = GameObject.Find("Tryagain");
		
		
		// Hidden until the store button is pressed in ClickControl.
		StorePage.SetActive(false);
		
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
			gameConfigs.mee.hideGplusBar();
			
		}
		
		
		print("show ad");
		// The title starts first, after 0.2 s, and moves for 0.4 s. The buttons start at 0.5 s and
		// the store button at 0.6 s.
		iTween.MoveTo(Tryagainbtn.gameObject, iTween.Hash("x", 0.47 , "y", 0.32, "z", 2,"time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(MoreGamesBT.gameObject, iTween.Hash("x", 0.62 , "y", 0.32, "z", 2,"time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(HomeBT.gameObject, iTween.Hash("x", .33 , "y", .32, "z", 2,"time", 0.6, "delay", 0.5 ,"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(Lvlfail.gameObject, iTween.Hash("x", 0.25 , "y", 0.25, "z", 0,"time", 0.4, "delay", 0.2 ,"easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(StoreBT.gameObject, iTween.Hash("x", 0.66 , "y", 0.72, "z", 2,"time", 0.6, "delay", .6 ,"easetype", iTween.EaseType.linear));
		
	}
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// The Vector3 mouse position becomes a Vector2 here, dropping z.
			ClickControl(Input.mousePosition);
		}
	}
	void ClickControl(Vector2 position)
	{
		
		if(HomeBT.GetScreenRect().Contains(position) && HomeBT.gameObject.activeInHierarchy)
		{
			Application.LoadLevel("menu_test");
			
		}
        
        if (StoreBT.GetScreenRect().Contains(position) && HomeBT.gameObject.activeInHierarchy)
        {
            StorePage.SetActive(true);
            // Slides the page to x 0 over half a second.
            iTween.MoveTo(StorePage.gameObject, iTween.Hash("x",  0 , "time", 0.5, "delay", 0 ));
            if(Store.mee)
            {
                Store.mee.isStore = true;
            }
        }
		if(Tryagainbtn.GetScreenRect().Contains(position) && Tryagainbtn.gameObject.activeInHierarchy)
		{
			// LoadLevel does not end this method, so the crash flag below is still reset.
			Application.LoadLevel(Menu.LevelNo);
			crashcheck.Levelfail=false;
			
		}
		
		// Unlike the other buttons, this one has no active check.
		if(MoreGamesBT.GetScreenRect().Contains(position))
		{
			
			print("mg");
			gameConfigs.moreGames();
		}
		
	}
}
