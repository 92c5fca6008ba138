// Stand-in for the NGUI 2 widgets the game's scripts use: state only, nothing is drawn.
// Only the members src/ calls; AnimationOrTween stays in src/.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UIButtonColor : MonoBehaviour { }
public class UIButton : UIButtonColor { }
public class UIImageButton : MonoBehaviour { }
public class UIButtonScale : MonoBehaviour { }
public class UISpriteAnimation : MonoBehaviour { }
public class IgnoreTimeScale : MonoBehaviour { }
public class UIDraggablePanel : IgnoreTimeScale { }

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
}

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}

/// <summary>Click target of the older screens: the host's tap calls onClick with the touched object.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	static public UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UITweener : IgnoreTimeScale
{
	/// <summary>Puts the tween back at its start; nothing is animated here.</summary>
	public void Reset() { }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
}

public class TweenRotation : UITweener { }

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
}

static public class NGUITools
{
	/// <summary>Plays a clip through an AudioSource on the main camera; sound is state only.</summary>
	static public AudioSource PlaySound(AudioClip clip)
	{
		if (clip == null || Camera.main == null) return null;
		AudioSource source = Camera.main.GetComponent<AudioSource>();
		if (source == null) source = Camera.main.gameObject.AddComponent<AudioSource>();
		source.Play();
		return source;
	}
}
