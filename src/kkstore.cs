/*
 * At scene start, finds the store page object and fetches each store GUI texture by name through
 * GUIUtils.FindAndFit; Update is empty, so all the work happens in Start.
 */
using UnityEngine;

public class kkstore : MonoBehaviour
{
	GUITexture buy1;
	GUITexture buy2;
	GUITexture buy3;
	GUITexture buy4;
	GUITexture buy5;
	GUITexture buy6;
	GUITexture storelist;
	GUITexture boardstore;

	GameObject storepage;


	// Use this for initialization
	void Start ()
	{
		// GameObject.Find only returns active objects, so storepage stays null if that object
		// starts inactive.
		storepage = GameObject.Find ("storepage");

		buy1 = GUIUtils.FindAndFit ("buy1");
		buy2 = GUIUtils.FindAndFit ("buy2");
		buy3 = GUIUtils.FindAndFit ("buy3");
		buy4 = GUIUtils.FindAndFit ("buy4");
		buy5 = GUIUtils.FindAndFit ("buy5");
		buy6 = GUIUtils.FindAndFit ("buy6");
		storelist = GUIUtils.FindAndFit ("storelist");
		boardstore = GUIUtils.FindAndFit ("boardstore");
	}


	void Update ()
	{
	}
}
