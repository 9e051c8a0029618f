// Stand-in for the Unity engine's built-in components. It draws nothing and has no gravity, contacts or
// joints: bodies move by their velocity, boxes overlap in x and y, animations write their curves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform is not null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is not null) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>World position: the parent's position plus localPosition (no parent rotation or scale).</summary>
		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// This is the local rotation alone. Unity's rotation combines it with the rotation of
		/// every parent.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 up { get { return localRotation * Vector3.up; } }

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentTransform is null ? new Vector3(1, 1, 1) : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		/// <summary>Puts the transform under a parent, keeping its local position.</summary>
		internal void Link(Transform p)
		{
			parentTransform = p;
			p.children.Add(this);
		}

		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }

		/// <summary>This transform and all below it, depth first.</summary>
		internal IEnumerable<Transform> Hierarchy() { return new[] { this }.Concat(children.SelectMany(c => c.Hierarchy())); }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;

		/// <summary>One material per renderer.</summary>
		public Material material { get { return ownMaterial ??= new Material(); } set { ownMaterial = value; } }

		internal override void Copied() { if (ownMaterial != null) ownMaterial = new Material { color = ownMaterial.color }; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Rect rect = new Rect(100, 100);
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>Reports the clip started; it plays until stopped.</summary>
		public void Play()
		{
			// isPlaying stays true until Stop is called. In Unity it turns false once a
			// non-looping clip ends.
			isPlaying = true;
			World.Report("sound: " + (clip ? clip.name : "none"));
		}

		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>The world box: position plus center, and half the size times the scales up the chain.</summary>
		internal Vector3 Center { get { return transform.position + center; } }
		internal Vector3 Half { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, 0); } }

		internal bool Contains(float x, float y) { return Math.Abs(x - Center.x) < Half.x && Math.Abs(y - Center.y) < Half.y; }

		/// <summary>Overlap in x and y; boxes that only touch do not overlap.</summary>
		internal bool Overlaps(BoxCollider other)
		{
			Vector3 d = other.Center - Center;
			return Math.Abs(d.x) < Half.x + other.Half.x && Math.Abs(d.y) < Half.y + other.Half.y;
		}
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float radius = 0.5f;
		public float rpm;

		/// <summary>
		/// This always reports no ground contact and an empty hit. Unity returns true, with hit
		/// data, when the wheel touches a collider.
		/// </summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			return false;
		}
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Camera : Behaviour
	{
		public const float screenWidth = 800, screenHeight = 480;
		public float orthographicSize = 5;

		/// <summary>Enabled cameras of active objects, in creation order.</summary>
		public static Camera[] allCameras { get { return World.Active().Select(g => g.camera).Where(c => c && c.enabled).ToArray(); } }

		float Height { get { return 2 * orthographicSize; } }
		float Width { get { return Height * screenWidth / screenHeight; } }

		/// <summary>
		/// The ray starts on the camera's z plane and always points along +z, as for an unrotated
		/// orthographic camera. Unity uses the camera's rotation and projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x / screenWidth - 0.5f) * Width, c.y + (p.y / screenHeight - 0.5f) * Height, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / Width + 0.5f) * screenWidth, ((p.y - c.y) / Height + 0.5f) * screenHeight, p.z - c.z);
		}
	}

	public class AnimationCurve
	{
		internal float startTime, startValue, endTime, endValue;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { startTime = timeStart, startValue = valueStart, endTime = timeEnd, endValue = valueEnd };
		}

		internal float Evaluate(float t)
		{
			if (t <= startTime) return startValue;
			if (t >= endTime) return endValue;
			return startValue + (endValue - startValue) * (t - startTime) / (endTime - startTime);
		}
	}

	public class AnimationClip : Object
	{
		/// <summary>Set by the host for a placeholder clip; a curve's last key sets it too.</summary>
		public float length;
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();

		/// <summary>Only curves on the object itself ("") are kept.</summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			// Unity instead animates the child found at relativePath. Here such curves are
			// dropped, and type is never read.
			if (relativePath != "") return;
			curves[propertyName] = curve;
			length = Math.Max(length, curve.endTime);
		}
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		float time;

		public bool isPlaying { get { return playing != null; } }

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		public bool Play() { return Start(clip); }
		public bool Play(string animation) { return Start(clips.TryGetValue(animation, out AnimationClip c) ? c : null); }
		public void Stop() { playing = null; }

		bool Start(AnimationClip c)
		{
			playing = c;
			time = 0;
			return c != null;
		}

		/// <summary>Advances the playing clip and writes its localPosition curves.</summary>
		internal void Advance(float deltaTime)
		{
			if (playing == null) return;
			time += deltaTime;
			Vector3 p = transform.localPosition;
			foreach (KeyValuePair<string, AnimationCurve> c in playing.curves)
			{
				float v = c.Value.Evaluate(time);
				if (c.Key == "localPosition.x") p.x = v;
				else if (c.Key == "localPosition.y") p.y = v;
				else if (c.Key == "localPosition.z") p.z = v;
			}
			transform.localPosition = p;
			if (time >= playing.length) playing = null;
		}

		internal override void Copied() { clips = new Dictionary<string, AnimationClip>(clips); }
	}
}
