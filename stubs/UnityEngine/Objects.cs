// Stand-in for the Unity engine (UnityEngine): the scene's objects, components and transforms,
// with only the members that the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.MathF;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// As in Unity, the object goes at the end of the frame: a component leaves its object, a
		/// game object leaves the scene with its children.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj == null || obj.destroyed) { return; }
			obj.destroyed = true;
			FrameLoop.doomed.Add(obj);
		}

		internal void Remove() {
			Component component = this as Component;
			if (component != null) {
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)this;
			go.transform.parent = null;
			foreach (GameObject g in go.GetComponentsInChildren<Transform>().Select(t => t.gameObject)) {
				g.destroyed = true;
				GameObject.scene.Remove(g);
			}
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>This object's components of the type, then its children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>Calls the method of that name, public or not, on each script of this object.</summary>
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				FrameLoop.Send(script, methodName, value);
			}
		}

		public static GameObject Find(string name) {
			return scene.Find(g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return scene.FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Runs the routine to its first yield now; the frame loop goes on with it.</summary>
		public void StartCoroutine(IEnumerator routine) {
			FrameLoop.StartRoutine(this, routine);
		}
	}

	/// <summary>
	/// World position is the parent's plus the local one; rotation and scale are not inherited.
	/// </summary>
	public class Transform : Component {
		const float DEG = PI / 180f;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 world = position;
				if (_parent != null) { _parent.children.Remove(this); }
				_parent = value;
				if (_parent != null) { _parent.children.Add(this); }
				position = world;
			}
		}

		public Quaternion localRotation {
			get { return new Quaternion(eulerAngles); }
			set { eulerAngles = value.euler; }
		}

		/// <summary>The x axis turned by eulerAngles, z first, then x, then y, as Unity turns.</summary>
		public Vector3 right {
			get {
				float x = eulerAngles.x * DEG, y = eulerAngles.y * DEG, z = eulerAngles.z * DEG;
				return new Vector3(Cos(z) * Cos(y) + Sin(z) * Sin(x) * Sin(y),
					Sin(z) * Cos(x),
					-Cos(z) * Sin(y) + Sin(z) * Sin(x) * Cos(y));
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>Turns the z axis toward the point.</summary>
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d == Vector3.zero) { return; }
			float flat = Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-Atan2(d.y, flat) / DEG, Atan2(d.x, d.z) / DEG, 0f);
		}
	}
}
