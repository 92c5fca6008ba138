/*
 * Shows the player's gem and ruby counts in two labels, formatted with "N0" group separators.
 * Start fills both labels from GlobalData. Update then re-reads GlobalData about every ten
 * seconds, so outside changes show up without a direct call. Refresh and the Set methods update
 * the labels at once, and a null label is skipped.
 */
using UnityEngine;

public class GUI_Money_Display : MonoBehaviour {
    public static GUI_Money_Display shared = null;

    public MoneyDisplayInput MoneyGemChecker;
    public MoneyDisplayInput MoneyRubyChecker;    

    public UILabel compGemPrice;
    public UILabel compRubyPrice;

    /// <summary>
    /// Seconds left until the next periodic re-read; it counts down in Update and restarts from
    /// m_f_check_regen.
    /// </summary>
    protected float m_f_check = 10;
    protected float m_f_check_regen = 10;

    void Awake()
    {
        shared = this;
    }//  fn Awake
	
	// Use this for initialization
	void Start () {
        SetGemRubyMoney((int)GlobalData._GData.MyInfo.GemNum, 
                        (int) GlobalData._GData.MyInfo.RubyNum);   
	}//  fn Start
	
	// Update is called once per frame
    void Update()
    {
        m_f_check -= Time.deltaTime;
        if (m_f_check <= 0)
        {
            // The counts are cast to int before display, so values beyond the int range would not
            // display correctly.
            SetGemRubyMoney((int)GlobalData._GData.MyInfo.GemNum,
                            (int)GlobalData._GData.MyInfo.RubyNum);
            // The timer is reset to the full period rather than having the period added, so any
            // overshoot past zero is dropped.
            m_f_check = m_f_check_regen;
        }
    }//  fn Update

    public void SetGemMoney( int _gem)
    {
        if (compGemPrice != null)
            compGemPrice.text = _gem.ToString("N0");
    }//  fn SetGemMoney
    public void SetRubyMoney( int _ruby)
    {
        if ( compRubyPrice != null )
            compRubyPrice.text = _ruby.ToString("N0");
    }//  fn SetRubyMoney
    public void SetGemRubyMoney(int _gem, int _ruby)
    {
        if (compGemPrice != null)
            compGemPrice.text = _gem.ToString("N0");
        if (compRubyPrice != null)
            compRubyPrice.text = _ruby.ToString("N0");
    }//  fn SetGemRubyMoney

    public void Refresh()
    {
        SetGemRubyMoney((int)GlobalData._GData.MyInfo.GemNum,
                (int)GlobalData._GData.MyInfo.RubyNum);
    }//  fn Refresh

}//  class GUI_Money_Display
