using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test, built by the example's scene builders and played with its typed
/// commands; the trace is what the player would see and hear.
/// </summary>
public abstract class Game : IDisposable
{
	protected Game()
	{
		Engine.Reset();
		com.eltania.phisics.dino.Action_DinoActivity.RateAnswer = false;
		Scenes.Register();
		Engine.Start("splash");
	}

	// A script that throws is logged by the engine, as Unity does; no test may leave one.
	public void Dispose()
	{
		Assert.DoesNotContain(Engine.Lines, line => line.Substring(8).StartsWith("error"));
	}

	protected static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	protected static int Count(string text)
	{
		return Engine.Lines.Count(line => line.Substring(8) == text);
	}

	protected static bool Saw(string text)
	{
		return Count(text) > 0;
	}

	protected static float When(string text)
	{
		return float.Parse(Engine.Lines.Last(line => line.Substring(8) == text).Substring(0, 7));
	}

	protected static ManageData Data
	{
		get { return (ManageData)GameObject.Find("MapData").GetComponent(typeof(ManageData)); }
	}

	protected static T Get<T>(string name) where T : Component
	{
		return (T)GameObject.Find(name).GetComponent(typeof(T));
	}

	protected static string Shown(string name)
	{
		exSprite sprite = Get<exSprite>(name);
		return sprite.atlas.elements[sprite.index];
	}

	protected static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	protected static void Press(string name)
	{
		Engine.Press(At(name).x + 240, At(name).y + 427);
	}

	protected static void ToMenu()
	{
		Play("wait 1.1");
	}

	protected static void ToLevelSelect()
	{
		Play("wait 1.1", "tap boxplay", "tap Map1", "wait 1.1");
	}

	// Map 1 level 1 through the story intro's Skip.
	protected static void ToFirstLevel()
	{
		ToMenu();
		MenuToFirstLevel();
	}

	protected static void MenuToFirstLevel()
	{
		Play("tap boxplay", "tap Map1", "wait 1.1", "tap Level1", "tap ButtonSkip", "wait 1.1");
	}

	// A quick run: the wheel into the mouth, the food after it, the jointed food onto the plate.
	protected static void WinFast()
	{
		Play("tap Wheel", "tap Food1", "tap Food2", "wait 5");
	}
}
