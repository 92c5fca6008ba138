// Stand-in for Unity 4's UnityEngine components and assets (Camera, Collider, Renderer, Mesh, Material, Animation, Audio, GUI, WWW, Android bridge), enums and attributes: state only, nothing drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float aspectValue;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		/// <summary>Screen.width / Screen.height unless set.</summary>
		public float aspect { get { return aspectValue > 0 ? aspectValue : (float)Screen.width / Screen.height; } set { aspectValue = value; } }

		/// <summary>The enabled camera on an active object named "Main Camera", else the first enabled camera on an active object.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Component c in Engine.all)
					if (c is Camera cam && Engine.Live(c) && cam.enabled && c.gameObject.activeInHierarchy)
					{
						// This goes by the object name "Main Camera". Unity's Camera.main picks
						// the camera by the MainCamera tag, not by the name.
						if (c.gameObject.name == "Main Camera") return cam;
						if (first == null) first = cam;
					}
				return first;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float Focal { get { return 1f / (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		/// <summary>Plain perspective projection on the Screen size; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = transform.Rotation.Inverse() * (position - transform.position);
			float z = Math.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
			float x = v.x * Focal / (aspect * z), y = v.y * Focal / z;
			return new Vector3((x + 1) * 0.5f * Screen.width, (y + 1) * 0.5f * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = 2f * position.x / Screen.width - 1f, y = 2f * position.y / Screen.height - 1f;
			Vector3 local = new Vector3(x * aspect / Focal, y / Focal, 1f);
			Quaternion r = transform.Rotation;
			return new Ray(transform.position + r * (local * nearClipPlane), r * local);
		}

		internal override void CopyTo(Component clone)
		{
			base.CopyTo(clone);
			Camera c = (Camera)clone;
			c.fieldOfView = fieldOfView; c.nearClipPlane = nearClipPlane; c.aspectValue = aspectValue;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		/// <summary>World box (AABB of the transformed local box).</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 center, size;
				return LocalBox(out center, out size) ? Bounds.Transform(transform.localToWorldMatrix, center, size) : new Bounds(transform.position, Vector3.zero);
			}
		}
		internal virtual bool LocalBox(out Vector3 center, out Vector3 size) { center = size = Vector3.zero; return false; }
		internal override void CopyTo(Component clone) { Collider c = (Collider)clone; c.enabled = enabled; c.isTrigger = isTrigger; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override bool LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; return true; }
		internal override void CopyTo(Component clone)
		{
			base.CopyTo(clone);
			BoxCollider b = (BoxCollider)clone;
			b.center = center; b.size = size;
		}
	}

	public class Renderer : Component
	{
		Material[] materials = new Material[0];
		bool instanced;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return materials.Length > 0 ? materials[0] : null; } }
		public Material[] sharedMaterials { get { return (Material[])materials.Clone(); } }
		/// <summary>This renderer's own copy of the shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!instanced) Put(sharedMaterial == null ? new Material((Shader)null) : sharedMaterial.Copy());
				return materials[0];
			}
			set { Put(value); }
		}
		void Put(Material m)
		{
			if (materials.Length == 0) materials = new Material[1];
			materials[0] = m;
			instanced = true;
		}
		/// <summary>The mesh bounds of a MeshFilter on the same object, in world space.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Mesh m = f == null ? null : f.sharedMesh;
				return m == null ? new Bounds(transform.position, Vector3.zero) : Bounds.Transform(transform.localToWorldMatrix, m.bounds.center, m.bounds.size);
			}
		}
		internal override void CopyTo(Component clone)
		{
			Renderer r = (Renderer)clone;
			r.enabled = enabled; r.materials = (Material[])materials.Clone();
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		Mesh shared;
		public Mesh mesh { get { return shared ?? (shared = new Mesh()); } set { shared = value; } }
		public Mesh sharedMesh { get { return shared; } }
		internal override void CopyTo(Component clone) { ((MeshFilter)clone).shared = shared; }
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		int[] tris = new int[0];
		Bounds box;

		public Mesh() { name = ""; }
		/// <summary>Setting the vertices recomputes the bounds.</summary>
		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set
			{
				verts = value == null ? new Vector3[0] : (Vector3[])value.Clone();
				if (verts.Length == 0) { box = new Bounds(); return; }
				Vector3 lo = verts[0], hi = verts[0];
				foreach (Vector3 v in verts)
				{
					lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
					hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
				}
				box = new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
		public int[] triangles { get { return (int[])tris.Clone(); } set { tris = value == null ? new int[0] : (int[])value.Clone(); } }
		public Bounds bounds { get { return box; } }
		/// <summary>
		/// This is fixed at 1 in this stub. Unity reports the mesh's real submesh count and lets it
		/// be set.
		/// </summary>
		public int subMeshCount { get { return 1; } }
		public void Clear() { vertices = null; uvs = new Vector2[0]; tris = new int[0]; }
		/// <summary>
		/// The body is empty, so no normals are ever made. Unity computes vertex normals from the
		/// triangles.
		/// </summary>
		public void RecalculateNormals() { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// This always gives a new Shader carrying the asked-for name, even for a name that exists
		/// nowhere. Unity's Shader.Find gives null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public Material(Shader shader) { name = shader == null ? "" : shader.name; renderQueue = 2000; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public int renderQueue { get; set; }
		/// <summary>White for a colour never set.</summary>
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }

		internal Material Copy()
		{
			Material m = (Material)MemberwiseClone();
			m.name = name + " (Instance)";
			m.colors = new Dictionary<string, Color>(colors);
			m.textures = new Dictionary<string, Texture>(textures);
			m.offsets = new Dictionary<string, Vector2>(offsets);
			m.scales = new Dictionary<string, Vector2>(scales);
			return m;
		}
	}

	public class Texture : Object
	{
		internal int width, height;
		public Texture() { name = ""; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>Accepts PNG (taking its size) or JPEG data.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 4) return false;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
				return true;
			}
			// JPEG data is accepted on its first two bytes alone, and width and height keep their
			// old values. Unity decodes the image and resizes the texture to match it.
			return data[0] == 0xFF && data[1] == 0xD8;
		}
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState : TrackedReference
	{
		internal bool playing;
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float length { get { return clip == null ? 0f : clip.length; } }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }

		internal AnimationState Copy()
		{
			return new AnimationState { name = name, clip = clip, speed = speed, layer = layer, wrapMode = wrapMode, blendMode = blendMode };
		}
	}

	/// <summary>Legacy animation: states by name whose time advances with Time.deltaTime * speed.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool isPlaying { get { return states.Exists(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { clip = clip, name = newName });
		}
		public void RemoveClip(AnimationClip clip) { states.RemoveAll(s => s.clip == clip); }

		/// <summary>Starts the state from time 0 and stops the others of its layer.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in states)
				if (s != state && s.layer == state.layer) { s.playing = false; s.time = 0; }
			state.playing = true;
			// This rewinds even a state that is already playing. Unity's Play leaves an
			// already-playing animation at its current time and only stops the others.
			state.time = 0;
			return true;
		}
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.playing = false; s.time = 0; } }
		/// <summary>
		/// The body is empty here. Unity's Sample applies the current state times to the animated
		/// objects.
		/// </summary>
		public void Sample() { }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		/// <summary>Once/Default states stop at their length; Loop and PingPong keep going.</summary>
		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				if ((s.wrapMode == WrapMode.Default || s.wrapMode == WrapMode.Once) && s.time >= s.length) { s.playing = false; s.time = 0; }
			}
		}

		internal override void CopyTo(Component clone)
		{
			base.CopyTo(clone);
			((Animation)clone).states = states.ConvertAll(s => s.Copy());
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public float volume { get; set; } = 1f;
		/// <summary>
		/// isPlaying stays true until Stop is called, because this stub has no clip and plays
		/// nothing. In Unity it turns false by itself when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		internal override void CopyTo(Component clone) { base.CopyTo(clone); ((AudioSource)clone).volume = volume; }
	}

	public class Skybox : Behaviour
	{
		public Material material { get; set; }
		internal override void CopyTo(Component clone) { base.CopyTo(clone); ((Skybox)clone).material = material; }
	}

	public class ParticleSystem : Component
	{
		internal bool playing;
		public float startSize { get; set; } = 1f;
		public void Play(bool withChildren)
		{
			playing = true;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.playing = true;
		}
		internal override void CopyTo(Component clone) { ((ParticleSystem)clone).startSize = startSize; }
	}

	/// <summary>Immediate-mode GUI: nothing is drawn; the texts of labels and boxes are kept for the frame (Engine.GuiTexts).</summary>
	public static class GUI
	{
		public static void Box(Rect position, string text) { Engine.GuiTexts.Add(text); }
		public static void Box(Rect position, string text, GUIStyle style) { Engine.GuiTexts.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text) { Engine.GuiTexts.Add(text); }
	}

	public class GUIStyle
	{
		readonly GUIStyleState normalState = new GUIStyleState();
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public GUIStyleState normal { get { return normalState; } }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	/// <summary>Completes at once: file:// URLs and local paths are read, anything else fails with an error text.</summary>
	public class WWW
	{
		public WWW(string url)
		{
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url.Contains("://") ? null : url;
			if (path != null && File.Exists(path)) bytes = File.ReadAllBytes(path);
			else
			{
				bytes = new byte[0];
				error = path == null ? "Couldn't resolve host name: " + url : "Couldn't open file " + path;
			}
		}
		public bool isDone { get { return true; } }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(8, 8);
				t.LoadImage(bytes);
				return t;
			}
		}
	}

	/// <summary>Calls, by name, the C# stand-in the host registered for a Java class (Engine.RegisterJavaClass).</summary>
	public class AndroidJavaObject
	{
		internal readonly object target;
		internal AndroidJavaObject(object target) { this.target = target; }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Result<T>(Invoke(methodName, args)); }
		public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(Invoke(methodName, args)); }
		public T GetStatic<T>(string fieldName) { return Result<T>(Get(fieldName)); }

		const BindingFlags Any = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		Type TargetType { get { return target as Type ?? target.GetType(); } }

		object Invoke(string name, object[] args)
		{
			args = args ?? new object[0];
			for (Type t = TargetType; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Any))
				{
					ParameterInfo[] ps = m.GetParameters();
					// The first method found with this name and argument count is called, whatever
					// its parameter types are. Unity picks the Java method by a signature built
					// from the types of the arguments.
					if (m.Name != name || ps.Length != args.Length || m.IsGenericMethodDefinition) continue;
					object[] converted = new object[args.Length];
					for (int i = 0; i < args.Length; i++) converted[i] = Argument(args[i], ps[i].ParameterType);
					try { return m.Invoke(m.IsStatic ? null : target, converted); }
					catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); }
				}
			throw new Exception("java.lang.NoSuchMethodError: no method with name='" + name + "' and " + args.Length + " arguments in " + TargetType.Name);
		}

		object Get(string name)
		{
			for (Type t = TargetType; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null) return f.GetValue(f.IsStatic ? null : target);
				PropertyInfo p = t.GetProperty(name, Any);
				if (p != null) return p.GetValue(p.GetMethod.IsStatic ? null : target);
			}
			throw new Exception("java.lang.NoSuchFieldError: no field with name='" + name + "' in " + TargetType.Name);
		}

		static object Argument(object arg, Type type)
		{
			if (arg is AndroidJavaObject wrapped && !type.IsInstanceOfType(arg)) arg = wrapped.target;
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}

		static T Result<T>(object value)
		{
			if (value == null) return default(T);
			if (value.GetType().IsPrimitive || value is string) return value is T same ? same : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
			return (T)(object)(value as AndroidJavaObject ?? new AndroidJavaObject(value));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>Binds to the stand-in registered under className; throws for an unregistered class, as off Android.</summary>
		public AndroidJavaClass(string className) : base(Bind(className)) { }

		static object Bind(string className)
		{
			object standIn;
			if (Engine.javaClasses.TryGetValue(className, out standIn)) return standIn;
			throw new Exception("java.lang.ClassNotFoundException: " + className + " (no stand-in registered)");
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4 }
	public enum AnimationBlendMode { Blend = 0 }
	public enum KeyCode { Escape = 27, J = 106, K = 107, L = 108, M = 109, N = 110 }
	public enum TextAnchor { MiddleCenter = 4 }
	public enum FontStyle { Bold = 1 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
	/// <summary>The stand-in reports LinuxPlayer (a desktop player), so Android-only branches stay off.</summary>
	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

	/// <summary>Allowed on fields and properties (src puts it on a property).</summary>
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
