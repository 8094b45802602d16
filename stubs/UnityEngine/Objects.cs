// Stand-in for the Unity engine (UnityEngine), which can't run here: the objects, components and assets
// that the scripts call, plus what a host needs to build a scene in code. Scene runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False for null and for a destroyed object.</summary>
		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

		/// <summary>Copies a GameObject with its components' fields and its children; the copy gets its own Start.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Scene.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>Takes the object out of the scene t seconds of game time later, at a frame's end.</summary>
		public static void Destroy(Object obj, float t) { Scene.destroys.Add((obj, Time.time + t)); }

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		/// <summary>Joins the scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			return Scene.Hierarchy(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Calls the named method of each script on this object, as an animation event does.</summary>
		public void SendMessage(string methodName) { Scene.Send(this, methodName); }

		public static GameObject Find(string name) { return Scene.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Scene.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Scene.invokes.Add(new Scene.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		/// <summary>Writes to the engine's log, standard error.</summary>
		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		/// <summary>The descendant at a path of child names such as "MM/headCube", or null.</summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = Scene.objects.Select(g => g.transform).FirstOrDefault(t => t.parent == found && t.gameObject.name == part);
				if (found == null) return null;
			}
			return found;
		}
	}

	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public class Texture : Object
	{
		public int width;
	}

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class GUIStyle
	{
		public string name;

		public override string ToString() { return name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIText : Behaviour { }

	public class Light : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
