/*
 * Keeps a static registry of these helpers, keyed by GameObject name, so other code can reach a UI
 * object's NGUI sprite, animation and tween components through that name. Awake registers the
 * instance and switches off every component it finds, and the public methods later turn them on,
 * restart tweens or set tween endpoints. DisableAll starts a delayed shutdown that Update carries
 * out once more than one second has passed. That shutdown also schedules each object named in
 * DisableWith, so a chain of names shuts down one step per second.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUIHelper_Mono_Trigger : MonoBehaviour
{
    /// <summary>
    /// 스크립트를 모두 다 달수 없어 list로 ui 의 이름으로 스크립트놈을 찾을수 있게,
    /// ui의 이름으로 시작을 달아줌
    /// </summary>
    public static Dictionary<string, NGUIHelper_Mono_Trigger> shared = new Dictionary<string, NGUIHelper_Mono_Trigger>();

    /// <summary>
    /// Each is cached once in Awake and any of them may be null; the methods that use them check
    /// for null first.
    /// </summary>
    protected UISprite ui_sprite;
    protected UISpriteAnimation ui_sprite_animation;
    protected UIFilledSprite ui_filled_sprite;
    protected TweenRotation tween_rotation;
    protected TweenPosition tween_position;
    protected TweenScale tween_scale;

    /// <summary>
    /// Registry names to schedule when this object runs disableAll; names not in the registry are
    /// skipped.
    /// </summary>
    public string[] DisableWith;
    /// <summary>
    /// Set by DisableAll and cleared by Update once the timer passes one second.
    /// </summary>
    protected bool m_is_Disable = false;
    protected float m_f_DisableTimer = 0f;

    void Awake()
    {
        // 같은이름으로 이미 있다면 지우고 다시 만듬
        if (shared.ContainsKey(name) == true)
        {
            // The last instance to wake with a given name takes the slot, because Add would throw
            // on a duplicate key.
            shared.Remove(name);
        }
        shared.Add(name, this);


        ui_sprite = GetComponent<UISprite>();
        if (ui_sprite != null)
            ui_sprite.enabled = false;


        ui_sprite_animation = GetComponent<UISpriteAnimation>();
        if (ui_sprite_animation != null)
            ui_sprite_animation.enabled = false;


        tween_position = GetComponent<TweenPosition>();
        if (tween_position != null)
            tween_position.enabled = false;

        tween_rotation = GetComponent<TweenRotation>();
        if (tween_rotation != null)
            tween_rotation.enabled = false;


        tween_scale = GetComponent<TweenScale>();
        if (tween_scale != null)
            tween_scale.enabled = false;


        ui_filled_sprite = GetComponent<UIFilledSprite>();
        // Hiding the filled sprite also disables the object's collider, so the object cannot be
        // clicked while hidden.
        if (ui_filled_sprite != null)
            EnabledUIFilledSprite(false);
    }

    void OnDestroy()
    {
        NGUIHelper_Mono_Trigger registered;
        // Removing the entry only while it still points to this instance keeps a newer object with
        // the same name registered when an older one is destroyed.
        if (shared.TryGetValue(name, out registered) == true && registered == this)
            shared.Remove(name);
    }


    public void EnabledUIFilledSprite(bool _isEnable)
    {
        if(ui_filled_sprite != null)
        {
            ui_filled_sprite.enabled = _isEnable;
        }
        // The collider follows the flag even on objects that have no filled sprite.
        if (collider != null)
        {
            collider.enabled = _isEnable;
        }
    }

    public void SetUIFilledSprite(float _fill)
    {
        if (ui_filled_sprite != null)
        {
            ui_filled_sprite.fillAmount = _fill;
        }
    }

    public void EnabledUISprite(bool _isEnable)
    {
        if (ui_sprite == null) return;
        ui_sprite.enabled = _isEnable;
    }

    public void SetSpriteName(string _name)
    {
        if (ui_sprite != null)
        {
            ui_sprite.spriteName = _name;
        }
    }

    public void EnabledUISpriteAnimation(bool _isEnable)
    {
        if (ui_sprite_animation == null) return;
        ui_sprite_animation.enabled = _isEnable;
    }

    public void EnabledTweenRoation(bool _isEnable)
    {
        if (tween_rotation == null) return;
        tween_rotation.enabled = _isEnable;
        // Each enable restarts the tween from its beginning rather than resuming where it stopped.
        if (_isEnable)
            tween_rotation.Reset();
    }

    public void EnabledTweenPosition(bool _isEnable)
    {
        if (tween_position == null) return;
        tween_position.enabled = _isEnable;
        if (_isEnable)
            tween_position.Reset(); 
    }

    public void EnabledTweenScale(bool _isEnable)
    {
        if (tween_scale == null) return;
        tween_scale.enabled = _isEnable;
        if (_isEnable)
        {
            // Snapping to the start scale before Reset keeps the first frame from showing the
            // previous scale.
            tween_scale.transform.localScale = tween_scale.from; 
            tween_scale.Reset();
        }
    }

    public void SetTweenPositionFromTo(Vector3 _from, Vector3 _to)
    {
        if (tween_position != null)
        {
            tween_position.from = _from;
            tween_position.to = _to;
        }
    }

    public void SetTweenScaleFromTo(Vector3 _from, Vector3 _to)
    {
        if (tween_scale != null)
        {
            tween_scale.from = _from;
            tween_scale.to = _to;
        }
    }
    public void SetTweenScaleFrom(Vector3 _from)
    {
        if (tween_scale != null)
            tween_scale.from = _from;
    }
    public Vector3 GetTweenScaleTo()
    {
        if (tween_scale != null)
            return tween_scale.to;
        // A return of Vector3.zero means there is no TweenScale component, and callers cannot tell
        // it apart from a real zero target.
        return Vector3.zero;
    }


    /// <summary>
    /// This only schedules the shutdown; components stay on until Update runs disableAll, and a
    /// second call restarts the one-second wait.
    /// </summary>
    public void DisableAll()
    {
        m_is_Disable = true;
        m_f_DisableTimer = 0f;
    }

    /// <summary>
    /// 예를들어 하나를 disable 시키면 나머지 하나도 disable 시킴
    /// </summary>
    public void disableAll()
    {
        if (tween_rotation != null)
            tween_rotation.enabled = false;
        if(ui_sprite != null)
            ui_sprite.enabled = false;
        // Named objects are only scheduled here, so each one turns off a further second later and
        // then schedules its own list.
        foreach(string name in DisableWith)
        {
            if (shared.ContainsKey(name))
            {
                shared[name].DisableAll();
            }
        }
    }

    void Update()
    {
        if (m_is_Disable)
        {
            m_f_DisableTimer += Time.deltaTime;       
            // The test is strictly greater than one second, so at 50 frames per second the
            // shutdown lands on roughly the 51st frame.
            if(m_f_DisableTimer > 1f)
            {
                disableAll();
                m_is_Disable = false;
            }
        }
    }
}
