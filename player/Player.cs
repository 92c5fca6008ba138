// The start: plays Unity's part for this game and no more. It registers the scene table and the
// prefab table with the engine stand-in, runs frames, and turns typed commands into touches, keys
// and tilts; `show` prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static partial class Player
{
	public static bool Legacy;

	/// <summary>Registers the SDK stand-ins, scenes and prefabs; the store build sets IsTstore first, as it does.</summary>
	public static void Setup(bool tstore, bool legacy)
	{
		Legacy = legacy;
		GUI_Login_parameter.IsTstore = tstore;
		TStoreStandIn.StoreSdk.Register();
		RegisterScenes();
		RegisterPrefabs();
	}

	/// <summary>Runs one command line; false when it asks to quit.</summary>
	public static bool Command(string line, Action<float> wait, Action<string> print)
	{
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		switch (words[0])
		{
			case "tap": Tap(words[1], words.Length > 2 ? words[2] : null, print); break;
			case "type": TypeText(words[1], line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries).Skip(2).FirstOrDefault(), print); break;
			case "swipe": Swipe(words[1]); break;
			case "press": Touch(Center, Center); break;
			case "tilt": Engine.SetAcceleration(new Vector3(float.Parse(words[1]), 0, 0)); break;
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Engine.Step(); break;
			case "wait": wait(float.Parse(words[1])); break;
			case "show": print(Show()); break;
			case "quit": return false;
			default: print("unknown command: " + words[0]); break;
		}
		return true;
	}

	static Vector3 Center { get { return new Vector3(Engine.ScreenWidth / 2, Engine.ScreenHeight / 2, 0); } }

	/// <summary>A touch on a button: SendMessage(method) to it, or the click NGUI would send.</summary>
	static void Tap(string name, string method, Action<string> print)
	{
		GameObject go = FindAny(name);
		if (go == null) { print("no object " + name); return; }
		if (method != null) { go.SendMessage(method); return; }
		ButtonMessage button = go.GetComponent<ButtonMessage>();
		UIEventListener listener = go.GetComponent<UIEventListener>();
		UICheckbox checkbox = go.GetComponent<UICheckbox>();
		if (checkbox != null) checkbox.isChecked = !checkbox.isChecked;
		if (button != null) button.Click();
		else if (listener != null && listener.onClick != null) listener.onClick(go);
		else if (checkbox == null) print(name + " has no click");
	}

	/// <summary>Typed text: what NGUI's input field writes into its label as the user types.</summary>
	static void TypeText(string name, string text, Action<string> print)
	{
		GameObject go = FindAny(name);
		UILabel label = go != null ? go.GetComponent<UILabel>() : null;
		if (label == null) print("no input label " + name);
		else label.text = text ?? "";
	}

	static void Swipe(string dir)
	{
		Vector3 d = dir == "up" ? new Vector3(0, 200, 0) : dir == "down" ? new Vector3(0, -200, 0)
			: dir == "left" ? new Vector3(-200, 0, 0) : new Vector3(200, 0, 0);
		Touch(Center, Center + d);
	}

	static void Touch(Vector3 from, Vector3 to)
	{
		Engine.SetMouse(true, from); Engine.Step();
		Engine.SetMouse(true, to); Engine.Step();
		Engine.SetMouse(false, to); Engine.Step();
	}

	/// <summary>An active object by name or path, else the first of that name anywhere in the scene; NAME#N: the Nth of that name (rows cloned from one prefab).</summary>
	public static GameObject FindAny(string name)
	{
		int hash = name.LastIndexOf('#');
		GameObject go = hash > 0 ? null : GameObject.Find(name);
		if (go != null) return go;
		List<GameObject> all = new List<GameObject>();
		foreach (GameObject root in Engine.Roots()) SearchAll(root.transform, hash > 0 ? name.Substring(0, hash) : name, all);
		int n = hash > 0 ? int.Parse(name.Substring(hash + 1)) : 1;
		return n >= 1 && n <= all.Count ? all[n - 1] : null;
	}

	static void SearchAll(Transform t, string name, List<GameObject> found)
	{
		if (t.name == name) found.Add(t.gameObject);
		for (int i = 0; i < t.childCount; i++) SearchAll(t.GetChild(i), name, found);
	}

	/// <summary>
	/// The screen as text: the scene name, then every active UILabel's text and every enabled
	/// UISprite's sprite name by object path, then each text OnGUI drew in the last frame. Widgets
	/// the code parks off-screen (GUI_Util moves them to 3000 or 5000) or fades out (alpha 0, as
	/// unused score digits) are not on the screen, so they are left out.
	/// </summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder("scene " + Engine.SceneName + "\n");
		foreach (GameObject root in Engine.Roots()) Print(root.transform, "", Vector3.zero, sb);
		foreach (string text in Engine.GuiTexts)
			if (!string.IsNullOrWhiteSpace(text)) sb.Append("GUI: " + text + "\n");
		return sb.ToString().TrimEnd('\n');
	}

	static void Print(Transform t, string parent, Vector3 offset, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		string path = parent.Length == 0 ? t.name : parent + "/" + t.name;
		offset += t.localPosition;
		if (Mathf.Abs(offset.x) >= 2000 || Mathf.Abs(offset.y) >= 2000) return;
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) sb.Append(path + ": " + label.text + "\n");
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled && sprite.alpha > 0 && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append(path + " [" + sprite.spriteName + "]" + (sprite is UIFilledSprite ? " fill " + ((UIFilledSprite)sprite).fillAmount : "") + "\n");
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), path, offset, sb);
	}

	// ---- builders shared by the scene and prefab tables ----

	/// <summary>A new object under parent (or a root) carrying the given components, in that order.</summary>
	public static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	/// <summary>An object with component T; returns the component.</summary>
	public static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	/// <summary>A button object with a sprite that, when tapped, sends method to target.</summary>
	public static GameObject Button(string name, GameObject parent, GameObject target, string method)
	{
		GameObject go = Obj(name, parent, typeof(UISprite), typeof(BoxCollider), typeof(ButtonMessage));
		go.GetComponent<UISprite>().spriteName = name;
		ButtonMessage button = go.GetComponent<ButtonMessage>();
		button.target = target != null ? target : go;
		button.functionName = method;
		return go;
	}

	/// <summary>A label object showing text.</summary>
	public static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}
}

/// <summary>
/// What a button in the game's scenes and prefabs carries: NGUI's button message, which on a click
/// sends functionName to target (itself when no target is set).
/// </summary>
public class ButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	public void Click()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject);
	}
}
