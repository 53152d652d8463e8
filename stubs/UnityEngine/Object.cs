// Stand-in for the Unity engine (UnityEngine): the object model that the game's scripts use.
// Written from the scripts' calls; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model: GameObjects carry lists of components, and scripts are
	/// registered with Engine to be woken, called and scheduled.
	/// </summary>
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static GameObject OwnerOf(Object obj)
		{
			return obj as GameObject ?? (obj as Component).gameObject;
		}

		/// <summary>
		/// For a component this stub destroys its whole GameObject, unlike Unity, which removes
		/// only that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.Destroy(OwnerOf(obj));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			OwnerOf(target).keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		internal bool destroyed;
		public Transform transform { get; private set; }

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (parent != null)
			{
				transform.parent = parent.transform;
			}
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			if (value && activeInHierarchy)
			{
				foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>())
				{
					Engine.Enable(b);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				Engine.behaviours.Add(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				found.AddRange(components.OfType<T>());
				foreach (Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		// Calls the method on every script of the object, private ones too, as Unity's SendMessage does.
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Call(b, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so setting it calls neither OnEnable nor OnDisable, unlike
		/// Unity's enabled property, which calls them.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
			return new Coroutine();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, time, repeatRate, () => Engine.Call(this, methodName));
		}

		public void CancelInvoke()
		{
			Engine.CancelInvoke(this);
		}
	}

	public class Coroutine
	{
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 eulerAngles;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		public readonly List<Transform> children = new List<Transform>();

		// z is kept in [0, 360), as Unity returns it
		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap(float degrees)
		{
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public void Rotate(Vector3 eulers)
		{
			localEulerAngles = eulerAngles + eulers;
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}
}
