// Stand-in for Unity 4's UnityEngine object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return objectName; }
		internal virtual void SetName(string value) { objectName = value; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Clones a GameObject hierarchy (or the one a component is on) into the scene; other objects are copied.</summary>
		public static Object Instantiate(Object original)
		{
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return Cloner.Clone(go, null);
			if (original is Component c) return Cloner.Clone(c.gameObject, c);
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		/// <summary>Destroys at once: detaches from the parent, OnDisable and OnDestroy to the components.</summary>
		public static void DestroyImmediate(Object obj)
		{
			if (Dead(obj)) return;
			if (obj is GameObject go) Engine.Kill(go, true);
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component c) Engine.KillComponent(c, true);
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (!Dead(go)) go.transform.Root().gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, keep, asset, dying;
		Transform tr;

		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.ctx != null && Engine.ctx.asset;
			Engine.gameObjects.Add(this);
			tr = (Transform)Engine.Create(this, typeof(Transform));
		}

		public Transform transform { get { return tr; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && (tr.parentTransform == null || tr.parentTransform.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: no component class named " + className); return null; }
			return AddComponent(t);
		}
		public Component AddComponent(Type componentType)
		{
			Component c = Engine.Create(this, componentType);
			if (Engine.ctx == null && activeInHierarchy) Engine.Activate(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		internal Component GetComponent(string typeName)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == typeName || t.FullName == typeName) return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			List<Component> found = new List<Component>();
			Collect(typeof(T), found, true);
			return found.Count > 0 ? (T)found[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<Component> found = new List<Component>();
			Collect(typeof(T), found, false);
			T[] result = new T[found.Count];
			for (int i = 0; i < result.Length; i++) result[i] = (T)found[i];
			return result;
		}

		/// <summary>Depth first over active objects only, as Unity 4 does.</summary>
		internal void Collect(Type type, List<Component> found, bool firstOnly)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) { found.Add(c); if (firstOnly) return; }
			foreach (Transform child in tr.children.ToArray())
			{
				child.gameObject.Collect(type, found, firstOnly);
				if (firstOnly && found.Count > 0) return;
			}
		}

		public static GameObject Find(string name) { return Engine.Find(name); }

		/// <summary>Calls the method on every MonoBehaviour of this (active) object, any visibility, 0 or 1 parameter.</summary>
		public void SendMessage(string methodName, object value = null) { Engine.SendMessage(this, methodName, value); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal int order;
		internal bool held, awoken, enableSent, started;

		public Component()
		{
			owner = Engine.nextOwner;
			Engine.nextOwner = null;
		}

		internal override string GetName() { return owner?.name; }
		internal override void SetName(string value) { owner.name = value; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner?.transform; } }
		public bool active { get { return owner.active; } set { owner.SetActive(value); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			owner.Collect(type, found, false);
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

		/// <summary>Engine components copy their settings into a clone.</summary>
		internal virtual void CopyTo(Component clone) { }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour && awoken && Engine.Live(this) && owner.activeInHierarchy)
				{
					if (value) Engine.Enable(this);
					else Engine.Disable(this);
				}
			}
		}
		internal override void CopyTo(Component clone) { ((Behaviour)clone).enabledValue = enabledValue; }
	}

	public class MonoBehaviour : Behaviour
	{
		public MonoBehaviour() { }

		/// <summary>Runs the iterator to its first yield now; then it resumes each frame after Update (yield null = next frame).</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		/// <summary>Calls the method (any visibility) after the given game time.</summary>
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
	}

	public sealed class Coroutine { internal bool done; }
	/// <summary>
	/// Has no members here, unlike Unity's AsyncOperation, which reports isDone and progress.
	/// </summary>
	public class AsyncOperation { }
	public class TrackedReference { }

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos, scale = Vector3.one;
		Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return localRot.ToEuler(); } set { localRot = Quaternion.Euler(value); } }

		internal Quaternion Rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.Rotation * localRot; }
			set { localRot = parentTransform == null ? value : parentTransform.Rotation.Inverse() * value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.localToWorldMatrix.MultiplyPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.worldToLocalMatrix.MultiplyPoint(value); }
		}
		public Vector3 eulerAngles { get { return Rotation.ToEuler(); } set { Rotation = Quaternion.Euler(value); } }
		public Vector3 forward
		{
			get { return Rotation * Vector3.forward; }
			set { Rotation = Quaternion.LookRotation(value, Vector3.up); }
		}
		public Vector3 right { get { return Rotation * Vector3.right; } }
		public Vector3 up { get { return Rotation * Vector3.up; } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(localPos, localRot, scale);
				return parentTransform == null ? m : parentTransform.localToWorldMatrix * m;
			}
		}
		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.InverseTRS(localPos, localRot, scale);
				return parentTransform == null ? m : m * parentTransform.worldToLocalMatrix;
			}
		}

		/// <summary>
		/// Multiplies the local scales down the parent chain. Unity derives lossyScale from the
		/// world matrix instead, so the two can differ where a child is rotated under a
		/// non-uniformly scaled parent. The parent setter then keeps this product rather than
		/// Unity's value.
		/// </summary>
		internal Vector3 LossyScale
		{
			get
			{
				if (parentTransform == null) return scale;
				Vector3 p = parentTransform.LossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}

		/// <summary>Setting the parent keeps the world position, rotation and scale, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (ReferenceEquals(value, parentTransform)) return;
				for (Transform t = value; t != null; t = t.parentTransform)
					if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform its own child."); return; }
				Vector3 pos = position, s = LossyScale;
				Quaternion rot = Rotation;
				bool was = owner.activeInHierarchy;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = pos;
				Rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.LossyScale;
				scale = new Vector3(ps.x != 0 ? s.x / ps.x : s.x, ps.y != 0 ? s.y / ps.y : s.y, ps.z != 0 ? s.z / ps.z : s.z);
				if (was != owner.activeInHierarchy) Engine.ActivationChanged(owner, !was);
			}
		}

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }
		internal void Detach() { parentTransform?.children.Remove(this); parentTransform = null; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A child by name or by path "a/b" (inactive children too).</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children) if (c.owner.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		/// <summary>Unity 4's obsolete form: turns the transform about a world axis through its own position; angle in radians.</summary>
		public void RotateAround(Vector3 axis, float angle)
		{
			Rotation = Quaternion.AngleAxis(angle * 180f / Mathf.PI, axis) * Rotation;
		}

		internal override void CopyTo(Component clone)
		{
			Transform t = (Transform)clone;
			t.localPos = localPos; t.localRot = localRot; t.scale = scale;
		}
	}
}
