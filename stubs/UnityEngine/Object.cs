// Stand-in for the Unity engine: objects, game objects, components and the behaviours' lifecycle.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Unlike == above, Equals compares references only, so a destroyed object never equals
		/// null here; Unity's Equals follows the same null rule as its ==.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			// The serializer fills null public fields of [Serializable] classes.
			foreach (FieldInfo field in type.GetFields())
				if (field.GetValue(component) == null && field.FieldType.IsDefined(typeof(SerializableAttribute), false) && !field.FieldType.IsSubclassOf(typeof(Object))
				    && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			components.Add(component);
			Wake();
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		// Awake runs once the object is active in the hierarchy, so it waits on an inactive object.
		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		void Wake()
		{
			if (!activeInHierarchy) return;
			foreach (Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && !behaviour.awoken)
				{
					behaviour.awoken = true;
					// The lifecycle here sends Awake, Start, Update, OnGUI and OnDestroy; unlike
					// Unity, it never sends OnEnable or OnDisable, even when enabled or SetActive
					// changes.
					behaviour.Call("Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity's Find also takes a path of names through the
			// hierarchy, split by slashes.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool awoken, started;

		internal bool running { get { return enabled && awoken && !destroyed && gameObject.activeInHierarchy; } }

		// Messages are found by name whatever their access, as the engine does.
		internal void Call(string method)
		{
			string key = GetType().FullName + "." + method;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type type = GetType(); found == null && type != typeof(MonoBehaviour); type = type.BaseType)
					found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = found;
			}
			if (found != null) found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, time = Time.time + time }); }

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this)); }

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only the world position is kept; Unity also changes the local scale to keep the
				// world scale, while here the world scale becomes the new parent's times
				// localScale.
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 offset = value - parent.position, scale = parent.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class ExecuteInEditMode : Attribute { }
}
