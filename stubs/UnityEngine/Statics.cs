// Stand-in for the Unity engine's static services: time, input set by the host, the application and
// raycasts.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float fixedDeltaTime { get { return 1 / 60f; } }
	}

	/// <summary>The host sets the pointer, the button and the keys held; a change shows as Down or Up in
	/// the next frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool button;
		public static readonly System.Collections.Generic.HashSet<KeyCode> keysHeld = new System.Collections.Generic.HashSet<KeyCode>();
		internal static bool buttonBefore;
		internal static readonly System.Collections.Generic.HashSet<KeyCode> keysBefore = new System.Collections.Generic.HashSet<KeyCode>();

		public static bool GetMouseButton(int button) { return Input.button; }
		public static bool GetMouseButtonDown(int button) { return Input.button && !buttonBefore; }
		public static bool GetMouseButtonUp(int button) { return !Input.button && buttonBefore; }
		public static bool GetButtonDown(string buttonName) { return GetMouseButtonDown(0); }
		public static bool GetButtonUp(string buttonName) { return GetMouseButtonUp(0); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysHeld.Contains(key) && !keysBefore.Contains(key); }
	}

	public static class Application
	{
		static string dataPath;
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }

		/// <summary>A folder under the user's local application data, created when first used; a host
		/// or test may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get
			{
				dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { levelToLoad = name; }

		public static void Quit()
		{
			World.quit = true;
			World.Report("quit");
		}

		public static void OpenURL(string url) { World.Report("open URL: " + url); }
	}

	public static class Physics
	{
		/// <summary>Of the enabled boxes of active objects that hold the ray's x and y, the first in
		/// front of its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity)
		{
			BoxCollider box = World.Boxes().Where(b => b.Center.z >= ray.origin.z && b.Contains(ray.origin.x, ray.origin.y))
				.OrderBy(b => b.Center.z).FirstOrDefault();
			hitInfo = new RaycastHit();
			if (box == null) return false;
			hitInfo.collider = box;
			hitInfo.transform = box.transform;
			hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, box.Center.z);
			return true;
		}
	}
}
