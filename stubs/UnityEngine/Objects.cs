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

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject works here; a component throws InvalidCastException, where Unity
			// copies the component's object.
			GameObject copy = Scene.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);

		public static void Destroy(Object obj, float t) => Scene.destroys.Add((obj, Time.time + t));

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			return Scene.Hierarchy(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public Component AddComponent(Type type)
		{
			// No Awake or OnEnable runs on adding, as it does in Unity's AddComponent; scripts
			// first run at their Start in Scene.Frame.
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Calls the named method of each script on this object, as an animation event does.
		public void SendMessage(string methodName) => Scene.Send(this, methodName);

		/// <summary>
		/// Matches the whole name only, unlike Unity, which treats a name containing '/' as a path.
		/// </summary>
		public static GameObject Find(string name) => Scene.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Scene.invokes.Add((this, methodName, Time.time + time, repeatRate));
		}

		public static void print(object message) => Console.Error.WriteLine(message);
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is a plain field, so assigning it keeps localPosition and the world position moves;
		/// Unity's parent setter keeps the world position instead.
		/// </summary>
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

		public Transform root => parent == null ? this : parent.root;

		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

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

		public override string ToString() => name;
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
