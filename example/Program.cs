using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the scenes that Unity would load, starts the first one and plays the typed
/// commands, one a line: tap NAME, tap X Y, wait SECONDS, gizmos.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.Echo = true;
		Scenes.Register();
		Engine.Start("splash");
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		if (words.Length == 0)
			return;
		if (words[0] == "tap" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out y))
		{
			Tap(x, y);
		}
		else if (words[0] == "tap" && words.Length > 1)
		{
			string name = line.Trim().Substring(4);
			GameObject go = GameObject.Find(name);
			if (go == null)
				Engine.Log("no active object " + name);
			else
				Tap(go.transform.position.x + Screen.width / 2, go.transform.position.y + Screen.height / 2);
		}
		else if (words[0] == "wait" && words.Length == 2 && Number(words[1], out x))
		{
			Engine.Run(x);
		}
		else if (words[0] == "gizmos" && words.Length == 1)
		{
			Engine.DrawGizmos();
		}
		else
		{
			Engine.Log("unknown command: " + line.Trim());
		}
	}

	static void Tap(float x, float y)
	{
		Engine.Press(x, y);
		Engine.Release();
	}

	static bool Number(string text, out float value)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}
}
