// Host side of the Unity engine stand-in: the loaded scene, the scene builders the host registers, the
// frame loop in Unity's order, messages by name, copies, and the report of what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class World
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Object> toDestroy = new List<Object>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>Where report lines go: the console unless the host says otherwise.</summary>
		public static Action<string> Reporter = Console.WriteLine;

		public static void Report(string line) { Reporter(line); }

		public static void Register(string level, Action builder) { builders[level] = builder; }

		/// <summary>Destroys the scene's objects and builds the named one at once; an unknown name is
		/// reported and nothing loads.</summary>
		public static void Load(string level)
		{
			if (!builders.ContainsKey(level))
			{
				Report("no level named " + level);
				return;
			}
			foreach (GameObject g in scene.ToList())
				Remove(g);
			touching.Clear();
			toDestroy.Clear();
			Application.loadedLevelName = level;
			builders[level]();
			Report("loaded level: " + level);
		}

		/// <summary>Takes the object and all below it out of the scene: found and updated only as copies.</summary>
		public static void MakePrefab(GameObject g)
		{
			foreach (Transform t in g.transform.Hierarchy())
				scene.Remove(t.gameObject);
		}

		/// <summary>The scene's objects that are not destroyed, in creation order.</summary>
		public static IEnumerable<GameObject> Active() { return scene.Where(g => !g.destroyed); }

		internal static IEnumerable<BoxCollider> Boxes() { return Active().SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled); }

		static IEnumerable<T> All<T>() where T : Component { return Active().ToList().SelectMany(g => g.components.OfType<T>().ToList()); }

		public static void Frame()
		{
			foreach (MonoBehaviour s in All<MonoBehaviour>().Where(s => !s.started && s.enabled))
			{
				s.started = true;
				Call(s, "Start");
			}
			if (Time.timeScale > 0)
				FixedStep();
			foreach (MonoBehaviour s in All<MonoBehaviour>().Where(s => s.started && s.enabled))
				Call(s, "Update");
			foreach (Animation a in All<Animation>())
				a.Advance(Time.deltaTime);
			Input.buttonBefore = Input.button;
			Input.keysBefore.Clear();
			Input.keysBefore.UnionWith(Input.keysHeld);
			foreach (Object o in toDestroy.ToList())
				Remove(o);
			toDestroy.Clear();
			if (Application.levelToLoad != null)
			{
				string level = Application.levelToLoad;
				Application.levelToLoad = null;
				Load(level);
			}
		}

		static void FixedStep()
		{
			foreach (MonoBehaviour s in All<MonoBehaviour>().Where(s => s.started && s.enabled))
				Call(s, "FixedUpdate");
			foreach (WheelCollider w in All<WheelCollider>())
			{
				Rigidbody body = Body(w.transform);
				if (body == null) continue;
				// No weight on the wheels, no grip: a body without gravity isn't driven.
				if (body.useGravity) body.velocity.x += w.motorTorque / body.mass * Time.fixedDeltaTime;
				w.rpm = body.velocity.x / (2 * (float)Math.PI * w.radius) * 60;
			}
			foreach (Rigidbody body in All<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
			Overlaps();
		}

		/// <summary>The Rigidbody on the transform or up its parent chain.</summary>
		static Rigidbody Body(Transform t)
		{
			for (; t != null; t = t.parent)
				if (t.rigidbody) return t.rigidbody;
			return null;
		}

		/// <summary>Trigger enter, stay and exit, and collision enter, to the scripts of both sides.</summary>
		static void Overlaps()
		{
			List<BoxCollider> boxes = Boxes().ToList();
			Rigidbody[] bodies = boxes.Select(b => Body(b.transform)).ToArray();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody bodyA = bodies[i], bodyB = bodies[j];
					if ((bodyA == null && bodyB == null) || bodyA == bodyB || !a.Overlaps(b)) continue;
					now.Add((a, b));
					bool met = !touching.Contains((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (met) Both(a, b, "OnTriggerEnter");
						Both(a, b, "OnTriggerStay");
					}
					else if (met)
					{
						Broadcast(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Broadcast(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach ((BoxCollider a, BoxCollider b) in touching.Where(p => !now.Contains(p)))
				if (a && b && (a.isTrigger || b.isTrigger))
					Both(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Both(Collider a, Collider b, string message)
		{
			Broadcast(a.gameObject, message, b);
			Broadcast(b.gameObject, message, a);
		}

		/// <summary>Calls the method on every script of the object; false when none has it.</summary>
		internal static bool Broadcast(GameObject g, string name, object value)
		{
			bool found = false;
			foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().ToList())
				found |= Call(s, name, value);
			return found;
		}

		/// <summary>Calls a method of any visibility by name, the value converted to its parameter's type;
		/// an exception is reported and the frame goes on, as in Unity.</summary>
		internal static bool Call(Component c, string name, object value = null)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			ParameterInfo[] parameters = m.GetParameters();
			object[] args = null;
			if (parameters.Length == 1)
			{
				Type p = parameters[0].ParameterType;
				args = new[] { value == null || p.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p) };
			}
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Report("Exception in " + type.Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		internal static void Destroy(Object o)
		{
			if (o) toDestroy.Add(o);
		}

		static void Remove(Object o)
		{
			if (o is Component c)
			{
				c.owner.components.Remove(c);
				Gone(c);
				return;
			}
			GameObject g = (GameObject)o;
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (Transform t in g.transform.Hierarchy().ToList())
			{
				scene.Remove(t.gameObject);
				t.gameObject.destroyed = true;
				foreach (Component part in t.gameObject.components)
					Gone(part);
			}
		}

		static void Gone(Component c)
		{
			if (c.destroyed) return;
			c.destroyed = true;
			if (c is MonoBehaviour) { Call(c, "OnDisable"); Call(c, "OnDestroy"); }
		}

		/// <summary>Copies the object with its children and components, names the copy "NAME(Clone)" and
		/// points references inside the copied hierarchy at the copy. Scripts keep their public fields.</summary>
		internal static GameObject Instantiate(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			foreach (Transform t in original.transform.Hierarchy())
			{
				GameObject g = new GameObject { name = t.name, tag = t.gameObject.tag };
				map[t.gameObject] = g;
				foreach (Component c in t.gameObject.components)
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					copy.owner = g;
					g.components.Add(copy);
					map[c] = copy;
					pairs.Add((c, copy));
				}
			}
			foreach ((Component from, Component to) in pairs)
			{
				if (from is Transform t)
				{
					Transform copy = (Transform)to;
					if (t != original.transform) copy.Link((Transform)map[t.parent]);
					copy.localPosition = t == original.transform ? t.position : t.localPosition;
					copy.localScale = t.localScale;
					copy.localRotation = t.localRotation;
					continue;
				}
				foreach (FieldInfo f in Fields(from.GetType()))
				{
					object v = f.GetValue(from);
					if (v is Object o && map.ContainsKey(o)) v = map[o];
					else if (v is Object[] array) v = array.Select(e => e is not null && map.ContainsKey(e) ? map[e] : e).ToArray().CopyAs(array);
					f.SetValue(to, v);
				}
				to.Copied();
			}
			GameObject root = (GameObject)map[original];
			root.name = original.name + "(Clone)";
			foreach (Transform t in root.transform.Hierarchy())
				scene.Add(t.gameObject);
			foreach ((Component from, Component to) in pairs)
				if (to is MonoBehaviour) Call(to, "OnEnable");
			return root;
		}

		/// <summary>The fields a copy takes: all of the engine's own, only the public ones of a script.</summary>
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (t.Assembly == typeof(World).Assembly ? f.Name != "started" : f.IsPublic)
						yield return f;
		}

		static Array CopyAs(this Object[] values, Array like)
		{
			Array result = Array.CreateInstance(like.GetType().GetElementType(), values.Length);
			Array.Copy(values, result, values.Length);
			return result;
		}
	}
}
