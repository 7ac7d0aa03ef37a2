// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour. Unity itself can't run here; Engine.cs does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object obj) { return obj != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies the object with its components' fields and its children. References into the
		/// copied hierarchy point at the copies.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<object, object>();
			GameObject copy = Engine.Copy(source, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			Engine.WakeTree(copy.transform);
			return (Object)copies[original];
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { if ((object)obj != null) Engine.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object obj) { Engine.kept.Add(obj as GameObject ?? ((Component)obj).gameObject); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			Attach(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Engine.WakeTree(transform);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		internal Component Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component is T)
					return component as T;
			return null;
		}

		/// <summary>Calls the named method, public or not, on every MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					Engine.Call(component, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Only an exact name matches here; Unity also accepts a path with '/' through the
			// hierarchy.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

		/// <summary>Components on this object and its children, skipping inactive objects.</summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform node, List<T> found) where T : class
		{
			if (!node.gameObject.activeInHierarchy)
				return;
			foreach (Component component in node.gameObject.components)
				if (component is T)
					found.Add(component as T);
			foreach (Transform child in node)
				Collect(child, found);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentNode;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return parentNode; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if ((object)parentNode != null)
					parentNode.children.Remove(this);
				parentNode = value;
				if ((object)value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = (object)value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
			}
		}

		public Vector3 position
		{
			get { return (object)parentNode == null ? localPosition : parentNode.TransformPoint(localPosition); }
			set { localPosition = (object)parentNode == null ? value : parentNode.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)parentNode == null ? localRotation : parentNode.rotation * localRotation; }
			set { localRotation = (object)parentNode == null ? value : Quaternion.Inverse(parentNode.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Public in Unity; internal in this stub.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return (object)parentNode == null ? localScale : Vector3.Scale(parentNode.lossyScale, localScale); }
		}

		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return (object)parentNode == null ? inParent : parentNode.TransformPoint(inParent);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = (object)parentNode == null ? point : parentNode.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler(eulers);
			else
				rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so setting it runs no code, whereas Unity calls OnEnable or
		/// OnDisable when it changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.method == methodName);
		}

		/// <summary>Runs the routine up to its first yield now, and the rest in later frames.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// Unity returns a Coroutine that StopCoroutine can take; this stub returns nothing, so
			// a routine started this way stops only through StopAllCoroutines.
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}

		/// <summary>Starts the named routine with one argument; only this form can be stopped by name.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			Engine.Resume(new Engine.Routine { owner = this, method = methodName, steps = (IEnumerator)Engine.Call(this, methodName, value) });
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.steps != null && r.method == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.steps != null);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
