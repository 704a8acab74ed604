// The start: builds the scenes, loads the main menu and reads commands until standard input ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Scenes must be registered first: Load looks the name up in Engine.scenes and only prints
		// an error for an unknown name.
		Scenes.Register();
		Engine.Load("menu_test");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// The line splits into at most two parts, so "tap 10 20" gives the command and "10
			// 20". A blank line leaves just "", which falls through every branch silently.
			string[] word = line.Trim().Split(' ', 2);
			float seconds, x, y;
			string[] point = word.Length == 2 ? word[1].Split(' ') : new string[0];
			// Invariant culture reads "0.5" the same in every locale. Wait rounds seconds times 60
			// into frames, so 0.5 runs 30 frames.
			if (word[0] == "wait" && word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Engine.Wait(seconds);
			else if (word[0] == "tap" && point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				&& float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				Engine.Tap(x, y);
			else if (word[0] == "tap" && word.Length == 2)
			{
				if (!Scenes.Tap(word[1]))
					Console.WriteLine("no button named " + word[1]);
			}
			else if (word[0] == "show")
			{
				foreach (GameObject o in Engine.objects)
					if (o.activeInHierarchy)
						Console.WriteLine(o.name + " " + o.transform.position + (o.guiTexture ? " rect " + o.guiTexture.GetScreenRect() : ""));
			}
			else if (word[0] != "")
				Console.WriteLine("commands: tap NAME, tap X Y, wait SECONDS, show");
		}
	}
}
