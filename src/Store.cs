using UnityEngine;

/// <summary>
/// The store page. The screens that open it set isStore; its exit button closes it again.
/// </summary>
public class Store : MonoBehaviour
{
	public static Store mee;
	public bool isStore;
	GUITexture Exit_BT;

	void Awake()
	{
		mee = this;
	}

	void Start()
	{
		Exit_BT = GUIUtils.FindAndFit("Exit_BT");
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0) && Exit_BT.GetScreenRect().Contains(Input.mousePosition))
		{
			isStore = false;
			gameObject.SetActive(false);
		}
	}
}
