using UnityEngine;

/// <summary>
/// The level select: levelButtons[0] opens Level1, and so on, up to the unlocked level.
/// </summary>
public class Menu : MonoBehaviour
{
	public static int CurrentLevel;
	public static string LevelNo;
	public GUITexture[] levelButtons;

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			for(int i = 0; i < levelButtons.Length; i++)
			{
				if(levelButtons[i].GetScreenRect().Contains(Input.mousePosition) && i + 1 <= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
				{
					CurrentLevel = i + 1;
					LevelNo = "Level" + CurrentLevel;
					Application.LoadLevel(LevelNo);
				}
			}
		}
	}
}
