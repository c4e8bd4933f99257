// Stand-in of the Unity engine (UnityEngine): objects, components and scripts, with only the members
// the game calls. The running of scripts is in Engine.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string object_name;

		public virtual string name { get { return object_name; } set { object_name = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool a_null = (object)a == null || a.destroyed, b_null = (object)b == null || b.destroyed;
			return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object target) { Engine.destroy_queue.Add(target); }

		/// <summary>
		/// This stub casts the target to GameObject, so passing a component throws here, while
		/// Unity accepts a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Component GetComponent(System.Type type) { return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour script)
				Engine.Added(script);
			return component;
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool parent_active = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			active = value;
			if (parent_active && !Engine.loading)
				Switch(value);
		}

		// Runs Awake / OnEnable or OnDisable on every script whose object turns on or off.
		internal void Switch(bool on)
		{
			foreach (var script in components.FindAll(c => c is MonoBehaviour))
				if (on) Engine.Enable((MonoBehaviour)script); else Engine.Disable((MonoBehaviour)script);
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.active)
					child.gameObject.Switch(on);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		/// <summary>
		/// Setting a component's name in this stub stores it in the base field, which this getter
		/// ignores; in Unity it renames the GameObject.
		/// </summary>
		public override string name { get { return gameObject.name; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool awoken;
		bool is_enabled = true;

		public bool enabled
		{
			get { return is_enabled; }
			set
			{
				if (is_enabled == value)
					return;
				is_enabled = value;
				if (this is MonoBehaviour script && awoken && gameObject.activeInHierarchy)
					Engine.Send(script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.Step(coroutine);
			return coroutine;
		}

		public void InvokeRepeating(string method, float time, float repeat_rate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = method, next = Engine.clock + time, rate = repeat_rate });
		}

		public void CancelInvoke(string method)
		{
			foreach (var invoke in Engine.invokes.FindAll(i => i.owner == this && i.method == method))
				invoke.cancelled = true;
			Engine.invokes.RemoveAll(i => i.cancelled);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resume_at;
		internal int frame;
		internal AsyncOperation operation;
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_transform;

		public Vector3 localPosition;
		public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);

		public Transform parent
		{
			get { return parent_transform; }
			// Setting parent here keeps localPosition, so the world position shifts with the new
			// parent; Unity's parent setter keeps the world position instead.
			set
			{
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
			}
		}

		// The parent's position plus the local one; rotation and scale are not applied.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string child_name) { return children.Find(c => c.name == child_name); }
	}
}
