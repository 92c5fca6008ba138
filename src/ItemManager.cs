/*
 * Keeps a single scene-wide instance in the static shared field and drives timed item effects from
 * Update. Every 15 to 20 seconds it raises a generate flag, which EnableGen hands out once and
 * then clears. Use_ItemWalk and Use_ItemCheckPoint start a boost: the character flies, speeds up
 * and auto-runs. Update then lowers the character back to the ground, fades the outline from white
 * to black over one second, restores running and ends the boost. After a checkpoint boost it also
 * adds distance. ChangeTexturePointItem swaps the texture on the material that point items share;
 * Start loads that material and its textures.
 */
using System;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the instance whose Awake ran last is the one other classes reach.
    /// </summary>
    public static ItemManager shared = null;
    #region Genenetate
    /// <summary>
    /// Seconds left before the next generate flag. Update counts it down, and a new random value
    /// between the min and max below replaces it.
    /// </summary>
    protected float generate_time_interval;
    protected float generate_time_interval_min = 15;
    protected float generate_time_interval_max = 20;
    protected int generate_count = 10;

    /// <summary>
    /// Set by Update when the interval runs out; only EnableGen reads and clears it.
    /// </summary>
    protected bool m_gen_enable = false;
    #endregion


    #region Item Manager
    protected bool m_use_itemWalk = false;
    protected bool m_use_itemMagnetic = false;

    protected bool m_is_useItemCheckPoint = false;
    /// <summary>
    /// Seconds left in the checkpoint boost. Use_ItemCheckPoint starts it at 5, and Update counts
    /// it down to -1, where the boost ends.
    /// </summary>
    protected float m_f_useItemCheckPoint = 0;
    protected bool m_is_finish_itemCheckPoint = false;

    /// <summary>
    /// The point-up flag and counter run the bonus phase that starts when a checkpoint boost lands.
    /// </summary>
    protected bool m_is_point_up = false;
    protected float m_f_point_up = 0;
    protected float m_f_point_checkPoint = 0;
    /// <summary>
    /// Current clamped texture index; EffectItemGettingLevel gets it again when either boost ends.
    /// </summary>
    protected int m_i_coin_level = 0;

    /// <summary>
    /// Walk phases by value: 0 or more means flying, from -1 up to 0 means the outline fade, below
    /// -1 means the boost is over.
    /// </summary>
    protected float m_timeout_itemWalk = 0;
    protected float m_timeout_itemMagnetic = 0;

    /// <summary>
    /// One-shot guard, so landing (DoRun and the speed restore) happens on only the first frame of
    /// the fade window.
    /// </summary>
    protected bool m_is_finish_itemWalk;
#endregion

#region Item Point
    /// <summary>
    /// Resources paths loaded in Start; the index into this array is the coin level.
    /// </summary>
    protected String[] m_path_text_pointItem = new string[]
    {
        "Item/Texture/item1",
        "Item/Texture/item2",
        "Item/Texture/item3",
        "Item/Texture/item4",
        "Item/Texture/item5",
        "Item/Texture/item6"
    };
    protected int m_pointItem_texture_index;
    protected Texture[] m_tex_pointitem;
    /// <summary>
    /// A shared material, so setting its mainTexture changes every renderer that uses it.
    /// </summary>
    protected Material m_mat_pointItem;
#endregion

    protected int m_i_color_show_index = 0;
    /// <summary>
    /// Frame counter for the checkpoint color cycle; the outline changes on every third frame.
    /// </summary>
    protected int m_i_update_count_index = 0;
    #region Set Parameter
    [HideInInspector]
    public float WalkDurationTime = 3; //走路的時間
    [HideInInspector]
    public float CheckDurationTime = 3; //Checkpoint走路的時間
    /// <summary>
    /// Outline colors stepped through in order during a checkpoint boost, wrapping back to the
    /// first.
    /// </summary>
    protected Color[] m_color_useCheckPoint = 
    {
        Color.red, //紅色
        new Color32(255, 125, 0, 255), //橘色
        new Color(255, 255, 0), //黃色
        new Color(0, 255, 0), //綠色
        new Color(0, 0, 255), //藍色
        Color.white //白色
    };

    /// <summary>
    /// True from Use_ItemWalk until the fade window has passed.
    /// </summary>
    public bool IsUseItemWalk
    {
        get { return m_use_itemWalk; }
    }
#endregion
    void Awake()
    {
        shared = this;
    }
    void Start()
    {
        // The config panel value replaces the default walk duration when the panel exists.
        if (SystemConfigPanel.shared != null)
        {
            WalkDurationTime = SystemConfigPanel.shared.ITEM_WALK_WalkRunningTIme;
        }
        genTimeInterval();
        // The material comes from the first pooled point item, or failing that from the first one
        // in use.
        if (MapResManager.shared.listItem_Pool[enITEM_TYPE.POINT].Count > 0)
        {
            GameObject obj = MapResManager.shared.listItem_Pool[enITEM_TYPE.POINT][0];
            obj.SetActive(true);
            MeshRenderer mat = obj.GetComponentInChildren<MeshRenderer>();
            if (mat != null)
            {
                m_mat_pointItem = mat.sharedMaterial;
            }
            obj.SetActive(false);
        }
        else if (MapResManager.shared.listItem_Using[enITEM_TYPE.POINT].Count > 0)
        {
            GameObject obj = MapResManager.shared.listItem_Using[enITEM_TYPE.POINT][0];
            obj.SetActive(true);
            MeshRenderer mat = MapResManager.shared.listItem_Using[enITEM_TYPE.POINT][0].GetComponentInChildren<MeshRenderer>();
            if (mat != null)
            {
                m_mat_pointItem = mat.sharedMaterial;
            }
            obj.SetActive(false);
        }
        else
        {
            // With no point item in either list the material stays null, and texture swaps later
            // skip it.
            Debug.Log("Get Material Failed!");
        }
        // The material starts on the first texture, which is coin level 0.
        if (m_path_text_pointItem.Length > 0)
        {
            m_tex_pointitem = new Texture[m_path_text_pointItem.Length];
            for (int i = 0; i < m_path_text_pointItem.Length; ++i)
            {
                m_tex_pointitem[i] = (Texture)Resources.Load(m_path_text_pointItem[i]);
            }
            if (m_mat_pointItem != null)
            {
                m_mat_pointItem.mainTexture = m_tex_pointitem[0];
            }
        }
    }

    /// <summary>
    /// Draws a new countdown and drops any pending generate flag.
    /// </summary>
    public void Reset()
    {
        genTimeInterval();
        m_gen_enable = false;
    }

    protected void genTimeInterval()
    {
        generate_time_interval = UnityEngine.Random.Range(generate_time_interval_min, generate_time_interval_max);
    }

    /// <summary>
    /// Returns the flag once. A second call before the next interval runs out returns false.
    /// </summary>
    public bool EnableGen()
    {
        bool retMsg = m_gen_enable;
        m_gen_enable = false;
        return retMsg;
    }

    #region Item Add Fuction
    /// <summary>
    /// Does nothing while a walk or checkpoint boost is already flying.
    /// </summary>
    public void Use_ItemWalk()
    {
        if (GamePlayManager.shared != null && GamePlayManager.shared.IsFLY)
            return;

        m_use_itemWalk = true;
        m_is_finish_itemWalk = true;
        //走路時間 (基本走路時間 + 加速時間)
        m_timeout_itemWalk = WalkDurationTime + GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].SprinterLevel;
        if (CharacterManager.shared != null)
        {
            CharacterManager.shared.DoFly();
            CharacterManager.shared.SetOutlineColor(Color.white);
        }

        if (RunningManager.shared != null)
        {
            // The boost is about 1.67 times the current running speed.
            RunningManager.shared.TemporarySpeedUp(RunningManager.shared.RunningSpeed * 1.6666f);
        }

        if (GamePlayManager.shared != null)
        {
            GamePlayManager.shared.AutoRun = true;
            GamePlayManager.shared.IsFLY = true;

            if (GamePlayManager.shared.WarnState() >= 1)
            {
                GamePlayManager.shared.CancelWarn();
            }
        }

        if (EffectManager.shared != null)
        {
            EffectManager.shared.BoostEffectOn(true, m_timeout_itemWalk);
        }

        if (NGUIHelper_Mono_Trigger.shared.ContainsKey("ShowWhichItem"))
        {
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledUISprite(true);
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledTweenPosition(true);
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].SetSpriteName("skill_icon_run");
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].DisableAll();
        }
    }
    public void Use_ItemMagnetic()
    {
        // Unlike the other items, this one does not check IsFLY and sets no timer here.
        GamePlayManager.shared.Magnetic = true;
        if (EffectManager.shared != null)
        {
            EffectManager.shared.Effect2D_Magnetic(true);
        }

        if (NGUIHelper_Mono_Trigger.shared.ContainsKey("ShowWhichItem"))
        {
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledUISprite(true);
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledTweenPosition(true);
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].SetSpriteName("skill_icon_magnetic");
            NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].DisableAll();
        }
    }

    /// <summary>
    /// Starts a 5-second boost at 2.5 times the speed. It clears any bonus phase still running from
    /// an earlier checkpoint.
    /// </summary>
    public void Use_ItemCheckPoint()
    {
        if (GamePlayManager.shared != null && GamePlayManager.shared.IsFLY)
            return;

        m_is_useItemCheckPoint = true;
        m_f_useItemCheckPoint = 5;

        m_is_finish_itemCheckPoint = true;

        m_is_point_up = false;
        m_f_point_up = 0;
        m_f_point_checkPoint = 0;

        if (CharacterManager.shared != null)
        {
            CharacterManager.shared.DoFly();
            CharacterManager.shared.SetOutlineColor(Color.white);
        }

        if (RunningManager.shared != null)
        {
            RunningManager.shared.TemporarySpeedUp(RunningManager.shared.RunningSpeed * 2.5f);
        }

        if (GamePlayManager.shared != null)
        {
            GamePlayManager.shared.AutoRun = true;
            GamePlayManager.shared.IsFLY = true;

            if (GamePlayManager.shared.WarnState() >= 1)
            {
                GamePlayManager.shared.CancelWarn();
            }
        }
    }
#endregion
    #region Point Setting
    public void ChangeTexturePointItem(int index)
    {
        if (m_tex_pointitem == null)
        {
            Debug.LogWarning("m_text_pointitem is null");
            return;
        }
        // Example with 6 textures: index 9 becomes 5 and -2 becomes 0.
        m_i_coin_level = Mathf.Clamp(index, 0, m_tex_pointitem.Length - 1);

        if (m_mat_pointItem != null && m_tex_pointitem.Length > m_i_coin_level)
        {
            m_mat_pointItem.mainTexture = m_tex_pointitem[m_i_coin_level];
        }

        if (EffectManager.shared != null)
        {
            EffectManager.shared.EffectItemGettingLevel(m_i_coin_level);
        }
    }
#endregion

    void Update()
    {
        // Once the value is negative, the flag is set and a new interval is drawn on the next
        // frame, so a flag comes about every 15 to 20 seconds.
        if (generate_time_interval >= 0)
        {
            generate_time_interval -= Time.deltaTime;
        }
        else
        {
            m_gen_enable = true;
            genTimeInterval();
        }

        ///走路突飛猛進
        if (this.m_use_itemWalk == true)
        {
            if (this.m_timeout_itemWalk >= 0)
            {
                if (CharacterManager.shared != null)
                {
                    Vector3 temp = CharacterManager.shared.transform.localPosition;
                    // The fraction uses WalkDurationTime even when the timeout is longer. With a
                    // timeout of 5 and a duration of 3, (3-5)/3 is clamped to 0 by Lerp, so the
                    // height holds for 2 seconds and then drops to 0 over the last 3.
                    temp.y = Mathf.Lerp(CharacterManager.shared.WalkEffectHeight, 0f,
                        (WalkDurationTime - m_timeout_itemWalk) / WalkDurationTime);
                    CharacterManager.shared.transform.localPosition = temp;
                }
            }
            else if (m_timeout_itemWalk >= -1)
            {
                // Example: at a timeout of -0.5 the outline is halfway between white and black.
                Color a = Color.Lerp(Color.white, Color.black, -m_timeout_itemWalk);
                if (CharacterManager.shared != null)
                {
                    CharacterManager.shared.SetOutlineColor(a);
                }

                if (m_is_finish_itemWalk)
                {
                    if (CharacterManager.shared != null)
                    {
                        CharacterManager.shared.DoRun();
                    }
                    if (RunningManager.shared != null)
                    {
                        RunningManager.shared.TemporarySpeedUpReturn();
                    }
                    m_is_finish_itemWalk = false;

                    if (GamePlayManager.shared != null)
                    {
                        GamePlayManager.shared.IsFLY = false;
                    }
                }
            }
            else
            {
                // Reached once the timeout goes below -1. It clears the item flag and AutoRun.
                if (EffectManager.shared != null)
                {
                    EffectManager.shared.EffectItemGettingLevel(m_i_coin_level);
                }
                m_use_itemWalk = false;
                if (GamePlayManager.shared != null)
                {
                    GamePlayManager.shared.AutoRun = false;
                }
            }
            // The decrement comes after the phase check, so the first frame uses the full timeout.
            m_timeout_itemWalk -= Time.deltaTime;
        }

        ///Checkpoint突飛猛進
        if (m_is_useItemCheckPoint)
        {
            // Here the timer drops before the check, unlike the walk timer.
            m_f_useItemCheckPoint -= Time.deltaTime;//啟動時間
            if (m_f_useItemCheckPoint >= 0)
            {
                if (CharacterManager.shared != null)
                {
                    Vector3 temp = CharacterManager.shared.transform.localPosition;
                    // Same clamping as the walk: a 5-second timer with CheckDurationTime 3 holds
                    // the height for about 2 seconds before the descent.
                    temp.y = Mathf.Lerp(CharacterManager.shared.WalkEffectHeight, 0f,
                        (CheckDurationTime - m_f_useItemCheckPoint) / CheckDurationTime);
                    CharacterManager.shared.transform.localPosition = temp;

                    m_i_update_count_index++;
                    if (m_i_update_count_index % 3 == 0)
                    {
                        if (CharacterManager.shared != null)
                        {
                            // With 6 colors the modulo wraps the index, so it can grow without
                            // bound.
                            CharacterManager.shared.SetOutlineColor(m_color_useCheckPoint[m_i_color_show_index % m_color_useCheckPoint.Length]);
                        }
                        m_i_color_show_index++;
                    }
                }
            }
            else if (m_f_useItemCheckPoint >= -1)
            {
                Color a = Color.Lerp(Color.white, Color.black, -m_f_useItemCheckPoint);
                if (CharacterManager.shared != null)
                {
                    CharacterManager.shared.SetOutlineColor(a);
                }

                if (m_is_finish_itemCheckPoint)
                {
                    if (CharacterManager.shared != null)
                    {
                        CharacterManager.shared.DoRun();
                    }
                    if (RunningManager.shared != null)
                    {
                        RunningManager.shared.TemporarySpeedUpReturn();                      
                    }
                    m_is_finish_itemCheckPoint = false;
                    if (GamePlayManager.shared != null)
                    {
                        GamePlayManager.shared.IsFLY = false;
                    }

                    //開始加分
                    m_is_point_up = true;
                    // The bonus starts on the same single frame as landing.
                    m_f_point_checkPoint = 0;
                }
            }
            else
            {
                if (EffectManager.shared != null)
                {
                    EffectManager.shared.EffectItemGettingLevel(m_i_coin_level);
                }
                m_is_useItemCheckPoint = false;
                if (GamePlayManager.shared != null)
                {
                    GamePlayManager.shared.AutoRun = false;
                }
            }
        }

        if (m_is_point_up)
        {
            if (RunningManager.shared != null)
            {
                // Adds 20 distance per frame, not per second. The counter passes 1000 on the 51st
                // frame, so each checkpoint adds 1020 in total.
                RunningManager.shared.TotalDist += 20;
            }
            m_f_point_checkPoint += 20;
            if (m_f_point_checkPoint > 1000)
            {
                m_is_point_up = false;
            }
        }
    }
}
