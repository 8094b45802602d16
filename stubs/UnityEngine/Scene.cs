// Stand-in for the Unity engine's player loop, for a host (the example or a test) that builds a scene
// in code: New starts an empty scene, Frame runs one frame through every script in it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object target, float due)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void New()
		{
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.store.Clear();
			Application.Reset();
			GUI.screen.Clear();
			Advertisement.Reset();
		}

		// An object kept out of the scene, to be copied with Instantiate.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		// One frame of the given length: Start (once) and Update, rigidbodies and contacts, OnGUI, the
		// due Invokes, then the due destroys.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour script in Scripts())
				if (Live(script) && !script.started) { script.started = true; Send(script, "Start"); }
			foreach (MonoBehaviour script in Scripts())
				if (Live(script) && script.started) Send(script, "Update");
			// Rigidbodies step and contacts fire after Update here; Unity runs physics and its
			// trigger and collision messages before Update, in fixed steps.
			foreach (Rigidbody body in Active<Rigidbody>().ToList())
				body.Step(Time.deltaTime);
			Contacts();
			GUI.screen = new List<(object drawn, Rect rect)>();
			foreach (MonoBehaviour script in Scripts())
				if (Live(script) && script.started) Send(script, "OnGUI");
			GUI.click = null;
			Input.anyKeyDown = false;
			invokes.RemoveAll(call => !call.target);
			foreach (var call in invokes.Where(call => call.due <= Time.time).OrderBy(call => call.due).ToList())
			{
				invokes.Remove(call);
				if (call.repeat > 0) invokes.Add((call.target, call.method, call.due + call.repeat, call.repeat));
				Send(call.target, call.method);
			}
			foreach ((Object target, float due) destroy in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(destroy);
				Kill(destroy.target);
			}
			Time.time += Time.deltaTime;
		}

		static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static bool Live(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		internal static IEnumerable<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());

		static void Contacts()
		{
			List<Collider> colliders = Active<Collider>().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
			foreach ((Collider a, Collider b) in touching.Except(now))
			{
				if ((a.isTrigger || b.isTrigger) && a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
				{
					Send(a.gameObject, "OnTriggerExit", b);
					Send(b.gameObject, "OnTriggerExit", a);
				}
			}
			foreach ((Collider a, Collider b) in now.Except(touching))
			{
				// A trigger pair fires even when neither object has a Rigidbody, where Unity sends
				// trigger messages only if one of them has one.
				if (a.isTrigger || b.isTrigger)
				{
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
				else if (a.rigidbody || b.rigidbody)
				{
					Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			touching = now;
		}

		internal static void Send(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A handler must take exactly the arguments sent; Unity also calls an OnCollisionEnter
			// declared without its parameter, which this skips.
			if (m != null && m.GetParameters().Length == args.Length) m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Send(GameObject target, string method, params object[] args)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) Send(script, method, args);
		}

		internal static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			return new[] { root }.Concat(objects.Where(g => g.transform.parent == root.transform).ToList().SelectMany(Hierarchy));
		}

		/// <summary>
		/// No OnDestroy is sent, unlike Unity.
		/// </summary>
		static void Kill(Object target)
		{
			if (target is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			foreach (GameObject g in Hierarchy((GameObject)target).ToList())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
		}

		// A copy of the object and its children, with its components' fields; references to the
		// original's own objects point at the copies, arrays are copied, [NonSerialized] fields are not.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			foreach (GameObject g in Hierarchy(original).ToList())
			{
				GameObject copy = new GameObject(g == original ? g.name + "(Clone)" : g.name) { tag = g.tag };
				copy.SetActive(g.activeSelf);
				copies[g] = copy;
				copies[g.transform] = copy.transform;
				foreach (Component c in g.components.Skip(1)) copies[c] = copy.AddComponent(c.GetType());
			}
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (!(pair.Key is Component from)) continue;
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Every other field is copied, private ones too, where Unity copies only
						// public and [SerializeField] fields.
						if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
						object value = f.GetValue(from);
						if (value is Object o && copies.TryGetValue(o, out Object mapped)) value = mapped;
						else if (value is Array array) value = array.Clone();
						f.SetValue(pair.Value, value);
					}
			}
			GameObject root = (GameObject)copies[original];
			root.transform.parent = null;
			return root;
		}
	}
}
