// Stand-in for Unity's Object, GameObject, Component, Transform and MonoBehaviour: scene objects,
// cloning, destruction and the script life cycle that Engine.cs drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject copy = source.CopyTree(null, map);
			foreach (var pair in map)
				if (pair.Key is MonoBehaviour)
					CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.Wake();
			return original is Component ? (Object)map[original] : copy;
		}

		/// <summary>Copies the serialized (public, not NonSerialized) fields, pointing references to
		/// the original's own objects at their copies.</summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Only public fields are copied here, whereas Unity also copies private fields marked
			// SerializeField.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object mapped)) return mapped;
			// Only arrays and Serializable classes outside any namespace get fresh copies here;
			// Unity also copies List<T> fields and serializable classes in namespaces, which in
			// this stub stay shared with the original.
			if (v is System.Array a && a.GetType().GetElementType() is Type e)
			{
				var copy = System.Array.CreateInstance(e, a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			Type type = v.GetType();
			if (type.IsClass && !(v is Object) && type.IsDefined(typeof(SerializableAttribute), false) && type.Namespace == null && !(v is string))
			{
				object copy = Activator.CreateInstance(type);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(copy, CopyValue(f.GetValue(v), map));
				return copy;
			}
			return v;
		}

		/// <summary>Destroys a GameObject (with its children) at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			// Destroying any component but a Transform destroys its whole GameObject in this stub,
			// while Unity removes just that component; a Transform is ignored.
			if (o is Component c && !(o is Transform)) o = c.gameObject;
			if (o is GameObject go) Engine.toDestroy.Add(go);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component c ? c.gameObject : (GameObject)o;
			go.transform.root.gameObject.kept = true;
		}

		/// <summary>The first live component of that type on an active scene object.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.scene)
				if (go.activeInHierarchy && !go.destroyed)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, kept;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool join)
		{
			this.name = name;
			transform = new Transform { gameObjectRef = this };
			components.Add(transform);
			if (join) { inScene = true; Engine.scene.Add(this); }
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Wake();
		}

		public void SetActiveRecursively(bool value)
		{
			active = value;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(value);
			if (value) Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObjectRef = this };
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// <summary>Calls the method on every script of this object that has it; a method that
		/// returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && Engine.Call(mb, methodName, value, value != null))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the exact name only; Unity's GameObject.Find also accepts a slash-separated
		/// path.
		/// </summary>
		public static GameObject Find(string name) { return FindFirst(go => go.name == name); }
		/// <summary>
		/// An undefined tag simply gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return FindFirst(go => go.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		static GameObject FindFirst(Predicate<GameObject> match)
		{
			foreach (GameObject go in Engine.scene)
				if (go.activeInHierarchy && !go.destroyed && match(go)) return go;
			return null;
		}

		/// <summary>Gives Awake, then Main, to the scripts of this live object and its active
		/// children that have not had them.</summary>
		internal void Wake()
		{
			if (!inScene || Engine.building || !activeInHierarchy || destroyed) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.awake)
				{
					mb.awake = true;
					Engine.Call(mb, "Awake");
					Engine.Call(mb, "Main");
				}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}

		internal GameObject CopyTree(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name, true) { tag = tag, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.SetParent(parent);
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				var clone = (Component)Activator.CreateInstance(c.GetType());
				clone.gameObjectRef = copy;
				if (!(c is MonoBehaviour)) c.CopyTo(clone);
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children) child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}

		/// <summary>Takes this object and its children out of the scene: a prefab, for Instantiate
		/// and Resources.Load only.</summary>
		public void MakePrefab()
		{
			inScene = false;
			Engine.scene.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.MakePrefab();
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			Engine.scene.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;
		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public override string name { get { return gameObjectRef == null ? base.name : gameObjectRef.name; } set { gameObjectRef.name = value; } }
		public string tag { get { return gameObjectRef.tag; } }

		public T GetComponent<T>() where T : class { return gameObjectRef.GetComponent<T>(); }

		/// <summary>This object's components of that type, then its active children's.</summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>(gameObjectRef.GetComponents<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy) found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		/// <summary>Copies an engine component's state into its clone.</summary>
		internal virtual void CopyTo(Component clone) { }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentRef;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentRef; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentRef != null) parentRef.children.Remove(this);
			parentRef = value;
			if (value != null) value.children.Add(this);
		}

		public Transform root { get { return parentRef == null ? this : parentRef.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Private here, while Unity's Transform.lossyScale is public.
		/// </summary>
		Vector3 lossyScale { get { return parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale); } }

		public Vector3 position
		{
			get
			{
				return parentRef == null ? localPosition
					: parentRef.rotation * Vector3.Scale(parentRef.lossyScale, localPosition) + parentRef.position;
			}
			set
			{
				if (parentRef == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(parentRef.rotation) * (value - parentRef.position), s = parentRef.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentRef == null ? localRotation : parentRef.rotation * localRotation; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName); }

		/// <summary>
		/// Returns nothing, while Unity's StartCoroutine returns a Coroutine that StopCoroutine or
		/// a yield can use.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }
	}
}
