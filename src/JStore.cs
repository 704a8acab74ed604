/*
 * Sells six in-app products through the Google billing plugin and stores what was bought in
 * PlayerPrefs. Start hides the ad-removal button if it was already bought, starts billing,
 * subscribes the handlers and queries the inventory so earlier purchases are applied again. Update
 * turns a click on one of six buttons into a purchase request. The purchasePending flag blocks
 * further requests until the success or failure handler clears it. The success and inventory
 * handlers write the same preferences: a "true" string for ad removal and an int "Time" of 5, 10,
 * 30, 60 or 120, then rerun checkLocks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;
public class JStore : MonoBehaviour 
{
	private GUITexture Store_Text;
	private GUITexture noads;
	private GUITexture unlockguns;
	private GUITexture unlockgunslevels;
	private GUITexture Exit_BT;
	private GUITexture Buy1;
	private GUITexture Buy2;
	private GUITexture Buy3;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	public GUITexture btn5;
	public GUITexture btn6;
	
	/// <summary>
	/// Set when a purchase is requested and cleared by purchaseSucceededEvent or
	/// purchaseFailedEvent; while it is true, Update ignores all six buttons.
	/// </summary>
	private bool purchasePending;
	private bool mgamesclicked;
	void Start()
	{
		// Runs before billing starts, so a saved ad-removal flag hides the button without waiting
		// for the inventory query.
		checkLocks();
		
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key);
		
		// These events are available for Android only.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		// The inventory handlers receive the result of the queryInventory call below.
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		// Restores the products bought before.
		GoogleIAB.queryInventory(new string[] { "com.daldalor.trainmaze.noads", "com.daldalor.trainmaze.extra5secondsinalllevels", "com.daldalor.trainmaze.extra10seconds", "com.daldalor.trainmaze.extra30seconds", "com.daldalor.trainmaze.extra1minute", "com.daldalor.trainmaze.extra2minutes" });
		
		 purchasePending=false;
	}
	void checkLocks()
	{
		
		
		// PlayerPrefs.GetString returns an empty string for a missing key, so the button stays
		// visible until the flag has been saved as "true".
		if(PlayerPrefs.GetString(gameConfigs.NoAdsDone) =="true")
		{
			
			btn1.gameObject.SetActive(false);
		}
	}
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		purchasePending=false;
		
		
		if(purchase.productId == "com.daldalor.trainmaze.noads")
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
			btn1.gameObject.SetActive(false);
			
		}
			
		// "Time" holds a single value that each purchase overwrites: buying two minutes after
		// thirty seconds leaves 120, and a later five-second purchase drops it back to 5.
		if(purchase.productId == "com.daldalor.trainmaze.extra5secondsinalllevels")
			PlayerPrefs.SetInt("Time",5);
		
		if(purchase.productId == "com.daldalor.trainmaze.extra10seconds")
			PlayerPrefs.SetInt("Time",10);
		
		if(purchase.productId == "com.daldalor.trainmaze.extra30seconds")
			PlayerPrefs.SetInt("Time",30);
		
		if(purchase.productId == "com.daldalor.trainmaze.extra1minute")
			PlayerPrefs.SetInt("Time",60);
		
		if(purchase.productId == "com.daldalor.trainmaze.extra2minutes")
			PlayerPrefs.SetInt("Time",120);
		// Rechecks the saved flag so the ad-removal button stays hidden.
		checkLocks();
	}
	void purchaseFailedEvent( string error, int err)
	{
		purchasePending=false;
	}
	private void queryInventoryFailedEvent( string error )
	{
	}
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Purchases are applied in list order, so the last time product decides "Time": a list
		// holding the thirty-second product and then the ten-second one ends at 10.
		foreach (GooglePurchase tempPurchase in purchases)
		{
			
			if(tempPurchase.productId == "com.daldalor.trainmaze.noads")
			{
				
				PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
				btn1.gameObject.SetActive(false);
				
			}
			
			if(tempPurchase.productId == "com.daldalor.trainmaze.extra5secondsinalllevels")
				PlayerPrefs.SetInt("Time",5);
			
			if(tempPurchase.productId == "com.daldalor.trainmaze.extra10seconds")
				PlayerPrefs.SetInt("Time",10);
			
			if(tempPurchase.productId == "com.daldalor.trainmaze.extra30seconds")
				PlayerPrefs.SetInt("Time",30);
			
			if(tempPurchase.productId == "com.daldalor.trainmaze.extra1minute")
				PlayerPrefs.SetInt("Time",60);
			
			if(tempPurchase.productId == "com.daldalor.trainmaze.extra2minutes")
				PlayerPrefs.SetInt("Time",120);
		}
		checkLocks();
	}
	void Update()
	{
		// No button responds while WebViewTest.ismoreGamesShowing is true.
		if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
		{
			
			// Each test also checks the pending flag, so if buttons overlap, only the first hit
			// sends a request; the later tests see purchasePending already true.
			if(btn1.GetScreenRect().Contains(Input.mousePosition) && !purchasePending)
			{
				Debug.Log("Btn Click1");
                // The payload string is passed to the plugin with the product id.
                GoogleIAB.purchaseProduct("com.daldalor.trainmaze.noads", "payload that gets stored and returned");
                
				purchasePending=true;
			}
			if(btn2.GetScreenRect().Contains(Input.mousePosition) && !purchasePending)
			{
				Debug.Log("Btn Click2");
                GoogleIAB.purchaseProduct("com.daldalor.trainmaze.extra5secondsinalllevels", "payload that gets stored and returned");


				purchasePending=true;
			}
			if(btn3.GetScreenRect().Contains(Input.mousePosition) && !purchasePending)
			{
				Debug.Log("Btn Click3");
                GoogleIAB.purchaseProduct("com.daldalor.trainmaze.extra10seconds", "payload that gets stored and returned");

				
				purchasePending=true;
			}
			if(btn4.GetScreenRect().Contains(Input.mousePosition) && !purchasePending)
			{
				Debug.Log("Btn Click4");
                GoogleIAB.purchaseProduct("com.daldalor.trainmaze.extra30seconds", "payload that gets stored and returned");
				
			
				purchasePending=true;
			}
			if(btn5.GetScreenRect().Contains(Input.mousePosition) && !purchasePending)
			{
				Debug.Log("Btn Click5");
                GoogleIAB.purchaseProduct("com.daldalor.trainmaze.extra1minute", "payload that gets stored and returned");
				
			
				purchasePending=true;
			}
			if(btn6.GetScreenRect().Contains(Input.mousePosition) && !purchasePending )
			{
				Debug.Log("Btn Click5");
                GoogleIAB.purchaseProduct("com.daldalor.trainmaze.extra2minutes", "payload that gets stored and returned");
				
			
				purchasePending=true;
			}
			
		}
		
		
		
		
	}
}
