using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// What the player does, one typed command at a time: frames run, the pointer aimed at objects on the
/// active camera's screen, the button and keys held.
/// </summary>
public static class Commands
{
	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			Vector3 at, to;
			switch (words[0])
			{
				case "wait": Frames(Seconds(words[1])); break;
				case "click": if (Aim(words[1], out at)) Press(at, 1); break;
				case "hold": if (Aim(words[1], out at)) Press(at, Seconds(words[2])); break;
				case "drag":
					if (!Aim(words[1], out at) || !Aim(words[2], out to)) break;
					Press(at, 1, false);
					for (int i = 1; i <= 10; i++)
					{
						Input.mousePosition = at + (to - at) * (i / 10f);
						World.Frame();
					}
					Press(to, 1);
					break;
				case "key":
					Input.keysHeld.Add(Enum.Parse<KeyCode>(words[1]));
					World.Frame();
					Input.keysHeld.Clear();
					World.Frame();
					break;
				case "move":
					GameObject g = Named(words[1])[0];
					g.transform.position = new Vector3(Number(words[2]), Number(words[3]), g.transform.position.z);
					break;
				case "show":
					foreach (GameObject shown in Named(words[1]))
						World.Report(shown.name + " at " + shown.transform.position + (shown.renderer == null ? ""
							: ", renderer " + (shown.renderer.enabled ? "on" : "off") + (shown.renderer is SpriteRenderer s && s.sprite ? ", sprite " + s.sprite.name : "")));
					break;
				default: World.Report("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidOperationException)
		{
			World.Report("could not do '" + line + "': " + e.Message);
		}
	}

	/// <summary>The loaded level and the active camera.</summary>
	public static string Status()
	{
		Camera camera = Camera.allCameras.FirstOrDefault();
		return "[" + Application.loadedLevelName + ", camera " + (camera ? camera.name : "none") + "]";
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
	static int Seconds(string word) { return (int)Math.Round(Number(word) * 60); }

	static void Frames(int count)
	{
		for (int i = 0; i < count && !World.quit; i++)
			World.Frame();
	}

	static GameObject[] Named(string name)
	{
		GameObject[] found = World.Active().Where(g => g.name == name).ToArray();
		if (found.Length == 0) throw new ArgumentException("no object named " + name);
		return found;
	}

	/// <summary>The screen point of a named object on the active camera's screen: its box centre, else
	/// its position. A player can only touch what is shown.</summary>
	static bool Aim(string name, out Vector3 point)
	{
		Camera camera = Camera.allCameras.FirstOrDefault();
		foreach (GameObject g in Named(name))
		{
			BoxCollider box = g.GetComponent<BoxCollider>();
			point = camera ? camera.WorldToScreenPoint(g.transform.position + (box ? box.center : Vector3.zero)) : Vector3.zero;
			if (camera && point.x >= 0 && point.x <= Camera.screenWidth && point.y >= 0 && point.y <= Camera.screenHeight)
				return true;
		}
		World.Report(name + " is not on the screen");
		point = Vector3.zero;
		return false;
	}

	/// <summary>Holds the button at the point for that many frames, then releases it for one.</summary>
	static void Press(Vector3 point, int frames, bool release = true)
	{
		Input.mousePosition = point;
		Input.button = true;
		Frames(Math.Max(frames, 1));
		if (!release) return;
		Input.button = false;
		Frames(1);
	}
}
