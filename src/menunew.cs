/*
 * Runs the main menu: Start fetches the buttons, parks the settings items off-screen, seeds saved
 * progress and slides the buttons in. Each mouse press goes to clickcontrol, which hit-tests the
 * press against each button's screen rectangle. The settingson flag ties the settings panel
 * together: settingsfun sets it, slides the items back to the positions recorded in Start and
 * enables them, while settingsremove slides them out, disables them and clears it. Settings and
 * play ignore clicks while the panel is open.
 */
using UnityEngine;

public class menunew : MonoBehaviour
{
		private GUITexture play;
		private GUITexture leaderboard;
		private GUITexture achivment;
		private GUITexture settings;
		private GUITexture moregames;
		private GUITexture strip;
		private GUITexture preview;
		private GUITexture optionsbox;
		private GUITexture home;
		private GUITexture soundon;
		private GUITexture moregamesn;
		public GUITexture[] settingsarr;
		bool settingson = false;

		Color cone;
		Color czero;
		GUI cc;

		Vector3[] settingsPositions = new Vector3[4];

		// Use this for initialization
		void Start ()
		{
				// Menu actions only run when gameConfigs.mee is set.
				if (gameConfigs.mee) {
						gameConfigs.mee.runActions (gameConfigs.MENU_page);

				}
				settingson = false;
				settings = GUIUtils.FindAndFit ("settings");
				achivment = GUIUtils.FindAndFit ("achivment");
				play = GUIUtils.FindAndFit ("play");
				moregames = GUIUtils.FindAndFit ("moregames");
				leaderboard = GUIUtils.FindAndFit ("leaderboard");
		
				preview = GUIUtils.FindAndFit ("prw");
				strip = GUIUtils.FindAndFit ("strip");
		
				optionsbox = GUIUtils.FindAndFit ("optionsbox");
		
				cone.a = 1;
				czero.a = 0;
		
				home = GUIUtils.FindAndFit ("home");
				soundon = GUIUtils.FindAndFit ("soundon");
				moregamesn =  GUIUtils.FindAndFit ("moregamesn");
		
		
				// settingsPositions holds 4 entries, so settingsarr must have at most 4 items or this
				// indexing throws.
				for (int i = 0; i < settingsarr.Length; i++) {
						// Each item's placed position is saved before it is moved, so settingsfun
						// can bring it back later.
						settingsPositions [i] = settingsarr [i].transform.position;
		
						// With time 0 the item jumps straight to x = 1, the right edge of the
						// viewport.
						iTween.MoveTo (settingsarr [i].gameObject, iTween.Hash ("x", 1, "time", 0, "delay", 0));
				}
		
				// On first run GetInt returns 0, so level 1 is unlocked, and later values above 0
				// are left alone.
				if (UnityEngine.PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) <= 0) {
			
						UnityEngine.PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 1);
		
				}
		
		
				// Defaults are stored when nothing is saved; otherwise the saved array replaces
				// the defaults. The key is this literal text, so the get and the set must match it
				// exactly.
				if (PlayerPrefsX.GetIntArray ("gameEnum.RemainingTime") == null) {
			
						PlayerPrefsX.SetIntArray ("gameEnum.RemainingTime", gameEnum.RemainingTimes);
			
				} else {
						gameEnum.RemainingTimes = PlayerPrefsX.GetIntArray ("gameEnum.RemainingTime");
				}
		
			
				// The settings items are hidden only after the entrance tweens are queued.
				menutween ();
		
				settingsremove ();
		}
		void menutween ()
		{
				// The delays stagger the entrance: strip arrives first at 0.1 s and leaderboard
				// last at 1.5 s, with x given in viewport units.
				iTween.MoveTo (settings.gameObject, iTween.Hash ("x", 0.94, "time", 0.5f, "delay", 0.5f, "easetype", "easeOutBack"));
				iTween.MoveTo (achivment.gameObject, iTween.Hash ("x", 0.94, "time", 0.5f, "delay", 0.7f, "easetype", "easeOutBack"));
				iTween.MoveTo (play.gameObject, iTween.Hash ("x", 0.91, "time", 0.5f, "delay", 0.9f, "easetype", "easeOutBack"));
				iTween.MoveTo (moregames.gameObject, iTween.Hash ("x", 0.94, "time", 0.5f, "delay", 1.2f, "easetype", "easeOutBack"));
				iTween.MoveTo (leaderboard.gameObject, iTween.Hash ("x", 0.94, "time", 0.5f, "delay", 1.5f, "easetype", "easeOutBack"));
				iTween.MoveTo (strip.gameObject, iTween.Hash ("x", 0.94, "time", 0.5f, "delay", 0.1f, "easetype", "easeOutBack"));
		}
		// Update is called once per frame
		void Update ()
		{
		
				if (Input.GetMouseButtonDown (0)) {
						clickcontrol (Input.mousePosition);
			
				}
		}
		void settingsremove ()
		{
				// Walks from the last item to the first. With 4 items the last leaves at delay 0
				// and the first at 0.6 s.
				for (int i = settingsarr.Length; i > 0; i--) {
					
					iTween.MoveTo (settingsarr [i - 1].gameObject, iTween.Hash ("x", 1, "time", 0.3f, "delay", 0.2f * (settingsarr.Length - i)));
					// Disabling right away hides the item before its slide-out tween finishes.
					settingsarr [i - 1].enabled = false;
					
				}
				settingson = false;

				
		}
		void settingsfun ()
		{
				for (int i =0; i < settingsarr.Length; i++) {
			
						settingsarr [i].enabled = true;
						// Items return in order, the first after 0.2 s and each next one 0.2 s
						// later.
						iTween.MoveTo (settingsarr [i].gameObject, iTween.Hash ("x", settingsPositions [i].x, "y", settingsPositions [i].y, "z", settingsPositions [i].z, "time", 0.5f, "delay", 0.2f * (i + 1), "easetype", "easeOutBack"));
			
				}


	
		}

	
		/// <summary>
		/// pos is in screen pixels, which matches GetScreenRect. Home, more games, leaderboard and
		/// achievements respond whether or not the panel is open.
		/// </summary>
		void clickcontrol (Vector2 pos)
		{
				if (!settingson) {
						if (settings.GetScreenRect ().Contains (pos)) {
								settingson = true;
								settingsfun ();
						}
						if (play.GetScreenRect ().Contains (pos)) {
								Application.LoadLevel ("SelectLevel");
						}
			
			
				}
				if (home.GetScreenRect ().Contains (pos)) {
						settingsremove ();
			
				}
		
		
				if (moregames.GetScreenRect ().Contains (pos)) {
						print ("moregames");
						gameConfigs.moreGames ();
			
				}
				if (moregamesn.GetScreenRect ().Contains (pos)) {
					print ("moregames");
					gameConfigs.moreGames ();
					
				}
		
		
				if (leaderboard.GetScreenRect ().Contains (pos)) {
						// If the player is not signed in, this click only starts sign-in, and a
						// second click is needed to show the board.
						if (!PlayGameServices.isSignedIn ()) {
								
								PlayGameServices.authenticate ();
								
						} else {

								PlayGameServices.showLeaderboard (GSConfig.LB_1);
						}
						print ("leasder");
			
				}
				if (achivment.GetScreenRect ().Contains (pos)) {
						if (!PlayGameServices.isSignedIn ()) {
				
								PlayGameServices.authenticate ();
				
						} else {

								PlayGameServices.showAchievements ();
						}
						print ("achivment");
			
				}
		}

}
