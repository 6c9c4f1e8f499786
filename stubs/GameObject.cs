// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour: only the
// members that the scripts call, with Unity's semantics where the scripts rely on them. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Clones a GameObject with its components, fields copied, and its children.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		/// <summary>
		/// Here the queue destroys only GameObjects, so a Component passed in stays; Unity's
		/// Destroy removes a component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add((Time.time + t, obj));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		/// <summary>
		/// A tag that no active object carries gives null here. Unity throws when the tag is not
		/// defined in its tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		public T AddComponent<T>() where T : Component, new() => Attach(new T());

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy)
			{
				m.RunAwake();
			}
			return c;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();

		/// <summary>Depth first, this object first; only active objects count.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
			{
				return default;
			}
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>Unity's deactivation: OnDisable on the enabled behaviours that were active. Activation
		/// runs the Awakes still pending.</summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				// Activation calls no OnEnable here, whereas Unity calls it on every enabled
				// behaviour that becomes active.
				Walk(m => { if (!value && m.enabled) m.Call("OnDisable"); else if (value) m.RunAwake(); });
			}
		}

		void Walk(Action<MonoBehaviour> act)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour m) act(m);
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active) child.gameObject.Walk(act);
			}
		}

		/// <summary>Calls the named method, whatever its access, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour m) m.Call(method, value);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.SetParent(parent);
			foreach (Component c in components)
			{
				if (!(c is Transform)) copy.Attach(c.Copy());
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Calls no OnDisable or OnDestroy, both of which Unity calls when an object is destroyed.
		/// </summary>
		internal void DestroyNow()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Array.ForEach(transform.children.ToArray(), t => t.gameObject.DestroyNow());
			transform.SetParent(null);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		/// <summary>This object first, then its parents.</summary>
		public T GetComponentInParent<T>()
		{
			T found = GetComponent<T>();
			return found != null || transform.parent == null ? found : transform.parent.GetComponentInParent<T>();
		}

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so setting it false calls no OnDisable; Unity's enabled property
		/// does call it.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken;
		internal bool started;

		public static void print(object message) => Debug.Log(message);

		/// <summary>Runs the routine to its first yield now; the host runs the rest as it falls due.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });

		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));

		internal override Component Copy()
		{
			MonoBehaviour m = (MonoBehaviour)base.Copy();
			m.awoken = m.started = false;
			return m;
		}

		internal void RunAwake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
		}

		internal void Call(string method, params object[] args)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				info?.Invoke(this, info.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
