// Stand-in for the Unity engine's object model: objects, components, scripts and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False when null or destroyed, as Unity's objects test.</summary>
		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

		/// <summary>Acts at the end of the frame; null does nothing.</summary>
		public static void Destroy(Object obj) { World.Destroy(obj); }

		/// <summary>
		/// Casts to GameObject, so a component passed here throws, unlike Unity, which copies the
		/// component's whole object and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) { return World.Instantiate((GameObject)original); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// A plain field with no check, so any string is accepted, unlike Unity, which throws when
		/// an undefined tag is set or searched for.
		/// </summary>
		public string tag = "Untagged";

		/// <summary>Joins the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			World.scene.Add(this);
		}

		internal GameObject() { }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			// Awake is not called here, unlike Unity, which calls it before OnEnable when a script
			// is added.
			if (c is MonoBehaviour)
				World.Call(c, "OnEnable");
			return c;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		public Component AddComponent(string className)
		{
			Type type = Type.GetType("UnityEngine." + className) ?? AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
			return Attach((Component)Activator.CreateInstance(type));
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.Hierarchy().SelectMany(t => t.owner.components.OfType<T>()).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>Calls the method of that name on every script of the object; a number is converted
		/// to the parameter's type.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!World.Broadcast(this, methodName, value))
				World.Report("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return World.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return World.Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return World.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Camera camera { get { return owner.camera; } }
		public Animation animation { get { return owner.animation; } }
		public Collider collider { get { return owner.collider; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

		/// <summary>Gives a copy made by Instantiate its own state where a shared one would leak.</summary>
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it calls neither OnEnable nor OnDisable, unlike Unity, where
		/// enabling or disabling a script calls them.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { World.Report(message == null ? "Null" : message.ToString()); }
	}
}
