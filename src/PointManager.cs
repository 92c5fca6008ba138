/*
 * Holds the score parts and the hit and combo counters for a run, and pushes the total to
 * UIManager after each change to the score. Score is the sum of base score, collected point value,
 * hit score and bonus, and both bonus and hit score grow with the number of hit events fired so
 * far. A hit event fires every EventOccureHitCountInterval hits; it plays an effect and a sound
 * and passes the new level to ItemManager.
 */
using UnityEngine;

public class PointManager : MonoBehaviour
{

    public static PointManager shared = null;
    protected int m_num_pointItem = 0;
    protected int m_point_count = 0;
    protected int m_score = 0;
    protected int m_hit_score = 0;
    protected int m_bonus_score = 0;
    protected int m_hit_count = 0;
    protected int m_combo_count = 0;
    protected int m_occured_hit_event_count = 0;
    protected int m_occurHit_count = 0;
    /// <summary>
    /// Only ever rises, through the setter, and Reset leaves it unchanged.
    /// </summary>
    protected int max_hight_point = 0;
    protected string m_str_combo = string.Empty;

    /// <summary>
    /// Start replaces this with the config panel's value when that panel exists.
    /// </summary>
    [HideInInspector]
    public int EventOccureHitCountInterval = 10;

    public int BonusPoint
    {
        get
        {
            return m_bonus_score;
        }
    }

    public int NumPointItem
    {
        get
        {
            return m_num_pointItem;
        }
    }

    public int Score
    {
        get
        {
            return m_score + m_num_pointItem + m_hit_score + m_bonus_score;
        }
    }

    public int Max_high_point
    {
        get { return max_hight_point; }
        set
        {
            if (value > max_hight_point)
            {
                max_hight_point = value;
            }
        }
    }

    // Use this for initialization
    void Awake()
    {
        shared = this;
    }

    void Start()
    {
        if (SystemConfigPanel.shared != null)
        {
            EventOccureHitCountInterval = SystemConfigPanel.shared.POINT_GoodJobHitCount;
        }
        // The first hit event fires once this many hits have been counted.
        m_occurHit_count = EventOccureHitCountInterval;
    }

    public void SetPoint(int point)
    {
        m_num_pointItem += point;
        // Each pickup adds (events + 1) squared, whatever the point value. Example: after 2 hit
        // events each pickup adds 9.
        m_bonus_score += (m_occured_hit_event_count + 1) * (m_occured_hit_event_count + 1);
        UIManager.shared.INGAME_DisplayScore(this.Score);
        UIManager.shared.INGAME_DisplayBallCount(m_num_pointItem);
    }

    public void SetScore(int score)
    {
        if (m_score != score)
        {
            m_score = score;
            UIManager.shared.INGAME_DisplayScore(this.Score);
        }
    }

    public void SetScoreAdd(int _add_score)
    {
        m_score += _add_score;
        UIManager.shared.INGAME_DisplayScore(this.Score);
    }

    public void AddHitScore(int score)
    {
        // Multiplied by the event count, so hits scored before the first event add nothing.
        m_hit_score += score * m_occured_hit_event_count;
        UIManager.shared.INGAME_DisplayScore(this.Score);
    }

    public void SetHitCount(int count)
    {
        m_hit_count += count;

        // Thresholds add up: with an interval of 10, events fire at 10, 20, 30 total hits. A
        // single call fires at most one event, even if it passes several thresholds.
        if (m_hit_count >= m_occurHit_count)
        {
            if (EffectManager.shared != null)
            {
                EffectManager.shared.MasterEvent(1);
            }
            if (SoundManager.shared != null)
            {
                SoundManager.shared.PlayGoodJob();
            }
            m_occurHit_count += EventOccureHitCountInterval;

            // The event level only advances when ItemManager exists.
            if(ItemManager.shared!=null)
            {
                m_occured_hit_event_count++;
                ItemManager.shared.ChangeTexturePointItem(m_occured_hit_event_count);
            }

        }
    }
    
    
    public void ResetHitEventCount()
    {
        m_occurHit_count = EventOccureHitCountInterval;
        m_hit_count = 0;

        if (ItemManager.shared != null)
        {
            m_occured_hit_event_count = 0;
            ItemManager.shared.ChangeTexturePointItem(m_occured_hit_event_count);
        }
    
    }
    
    public int GetHitEventCount()
    {
        return m_occured_hit_event_count;
    }

    public void AddComboOneCount()
    {
        AddComboCount(1);
    }
    
    public void AddComboCount(int _combo)
    {
        // Zero or negative amounts are ignored.
        if (_combo > 0)
        {
            m_combo_count += _combo;
        }
    }

    public void ResetComboCount()
    {
        m_combo_count = 0;
    }

    public int GetComboCount()
    {
        return m_combo_count;
    }


    public void Reset()
    {
        m_num_pointItem = 0;
        m_hit_score = 0;
        m_hit_count = 0;
        m_score = 0;
        m_bonus_score = 0;
        m_point_count = 0;
        m_combo_count = 0;
        m_occurHit_count = EventOccureHitCountInterval;
        m_occured_hit_event_count = 0;
        // ResetHitEventCount sets the threshold and the hit count again and tells ItemManager the
        // level is back to 0.
        ResetHitEventCount();
    }
}
