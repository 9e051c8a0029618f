using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene through the player's builders with the game-wide state of a fresh launch, and plays it
/// as the player does: typed commands, or the pointer and button set for single frames.
/// </summary>
static class Play
{
	public static readonly List<string> Lines = new List<string>();

	static Play()
	{
		Scenes.Register();
		World.Register("empty", () => { });
		World.Reporter = Lines.Add;
	}

	public static void Start(string level, params string[] commands)
	{
		GameUtils.RestartLevel();
		GameUtils.setActiveMainMenuCamera(-1);
		GameUtils.setAlreadyStartedGame(false);
		new KeyListener().setIsPause(false);
		Time.timeScale = 1;
		Input.button = false;
		World.quit = false;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		World.Load(level);
		Lines.Clear();
		Do(commands);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Execute(command);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	public static string Camera() { return UnityEngine.Camera.allCameras[0].name; }

	/// <summary>Runs one frame with the pointer on the object, or the world point, and the button as given.</summary>
	public static void Frame(string pointAt, bool button) { Frame(At(pointAt), button); }

	public static void Frame(Vector3 pointAt, bool button)
	{
		Input.mousePosition = UnityEngine.Camera.allCameras[0].WorldToScreenPoint(pointAt);
		Input.button = button;
		World.Frame();
	}

	public static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True(Mathf.Abs(expected.x - actual.x) < 0.01f && Mathf.Abs(expected.y - actual.y) < 0.01f, "expected " + expected + ", got " + actual);
	}
}
