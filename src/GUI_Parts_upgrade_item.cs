/*
 * Drives one upgrade row in the store. Each property setter stores its value and immediately
 * pushes it to the bound UI widgets, so assigning ItemIcon, ItemName, the prices and UpgradeLevel
 * is all that is needed to render the row. UpgradeLevel fills the gauge in 20% steps, and at level
 * 5 or more it zeroes both prices, which hides them. RefreshLevelShow reads the level that matches
 * the row's icon type from the character data. Btn_select_Item opens a yes/no purchase popup
 * through the shared popup, and that popup's yes callback, dele_popup_yes, shows a completion
 * message.
 */
using UnityEngine;

/// <summary>
/// Parts - upgrade_item : gui store scene 에서 사용되는 업그레이드 제품 부품
/// </summary>
public class GUI_Parts_upgrade_item : MonoBehaviour {
	/// <summary>
	/// The fill ratio of this gauge is written only by the UpgradeLevel setter.
	/// </summary>
	public UIFilledSprite	comp_Upgrade_gauge;		// 업그레이드 게이지
	public UISprite			comp_Item_icon;			// 제품 아이템 아이콘 (게이지)
    public UILabel          comp_Item_name;         // Item Name 텍스트
	public UILabel			compPrice_gem;			// 제품 가격
	public UILabel			compPrice_ruby;			// 제품 루비 가격
	public UISprite			compPriceGemBack;
	public UISprite			compPriceRubyBack;

	/// <summary>
	/// Level 5 acts as the ceiling here: the setter hides both prices at 5 or more, and the button
	/// opens no popup at that level.
	/// </summary>
	protected int			m_upgrade_level = 0;	// upgrade 레벨
	protected int			m_item_compPrice_gem = 0;			// item price (아이템 가격)
	protected int			m_item_compPrice_ruby = 0;		// item 루비 가격
    protected string		m_comp_Item_name = string.Empty;	// item name (아이템 이름)
	protected enITEM_ICON_TYPE	m_comp_Item_icon_type;			// icon type (아이템 아이콘 타입)
	

	// Use this for initialization
	void Awake () {	
	
	}
    
    /// <summary>
    /// 업그레이드 레벨
    /// </summary>
    public int UpgradeLevel {
        set {
            m_upgrade_level = value;
            if(comp_Upgrade_gauge != null) {
                // Each level is 20% of the gauge: level 3 gives 3*20/100 = 0.6, and level 5 fills
                // it to 1.0.
                comp_Upgrade_gauge.fillAmount = ((float)(value * 20) / 100f);
            }
			// Zeroing goes through the price setters, which hide the price labels and backgrounds.
			// A later nonzero price assignment would show them again, so set the prices before the
			// level.
			if(m_upgrade_level >= 5) {
				ItemPriceGem = 0;
				ItemPriceRuby = 0;
			}
        }
        get  {
            return m_upgrade_level;
        }
    }

    /// <summary>
    /// 아이템 가격
    /// </summary>
	public int ItemPriceGem {
	    set {
			m_item_compPrice_gem = value;
			// Both the label and its background must be assigned; otherwise only the stored price
			// changes.
			if(compPrice_gem != null  && compPriceGemBack != null) {
				// A zero price hides the label and background through alpha instead of showing
				// "0". The old text stays but is invisible.
				if(m_item_compPrice_gem == 0) {
					compPrice_gem.alpha		= 0;
					compPriceGemBack.alpha	= 0;
				} else {                                                                                                             
					compPrice_gem.alpha		= 1;
					compPriceGemBack.alpha	= 1;
					// "N0" adds group separators and no decimals, so 12000 becomes "12,000" under
					// an English culture.
					this.compPrice_gem.text = value.ToString("N0");	
				}
			}
	    }
	    get {
			return m_item_compPrice_gem;	
	    }		
	}

	public int ItemPriceRuby {
	    set {
			m_item_compPrice_ruby = value;
			// Same show/hide rule as ItemPriceGem, applied to the ruby label and its background.
			if(compPrice_ruby != null  && compPriceRubyBack != null) {
				if(m_item_compPrice_ruby == 0) {
					compPrice_ruby.alpha	= 0;
					compPriceRubyBack.alpha	= 0;
				} else {
					compPrice_ruby.alpha	= 1;
					compPriceRubyBack.alpha	= 1;
					this.compPrice_ruby.text = value.ToString("N0");
				}
			}
	    }
	    get {
			return m_item_compPrice_ruby;	
	    }		
	}

    /// <summary>
    /// 아이템 이름
    /// </summary>
    public string ItemName
    {
        set
        {
            m_comp_Item_name = value;
            if (comp_Item_name != null)
            { 
                this.comp_Item_name.text = value;
            }
        }
        get
        {
            return m_comp_Item_name;
        }
    }
   
	/// <summary>
	/// 아이템 아이콘 타입
	/// </summary>
	public enITEM_ICON_TYPE ItemIcon {
	    set {
	        m_comp_Item_icon_type = value;
	        string iconSprite = string.Empty;
	        // Maps the icon type to a sprite name; each of the five listed types has its own
	        // sprite.
	        switch (m_comp_Item_icon_type) {
	            case enITEM_ICON_TYPE.ICON_FLY_WALK:
	                iconSprite = "skill_icon_run";
	                break;
	            case enITEM_ICON_TYPE.ICON_AUTO_HIT:
	                iconSprite = "skill_icon_hit";
	                break;
				case enITEM_ICON_TYPE.ICON_GENSENG:
					iconSprite = "skill_icon_genseng";
					break;
				case enITEM_ICON_TYPE.ICON_INVISIBLE:
					iconSprite = "skill_icon_invisible";
					break;
				case enITEM_ICON_TYPE.ICON_MAGNETIC:
					iconSprite = "skill_icon_magnetic";
					break;				
	            default:
	                // An unlisted type only logs a warning, and the assignment below still runs
	                // with no matching sprite name chosen.
	                Debug.LogWarning("ICON TYPE is not corresponding");
	                break;
	        }
	        if (comp_Item_icon != null) {
	            this.comp_Item_icon.spriteName = iconSprite;
	        }
	    }
	    get {        
	        return  m_comp_Item_icon_type;
	    }        
	}

    /// <summary>
    /// btn callback - item (아이콘 버튼)
    /// </summary>
    protected void Btn_select_Item() {
		if(GUI_System_popup.shared != null) {
		    // Rows at level 5 or more open no popup, which matches the hidden prices at that
		    // level.
		    if (m_upgrade_level < 5)
		    {
                // The item name is wrapped in double quotes inside the confirmation message.
                GUI_System_popup.shared.PopupMsg = "\"" + m_comp_Item_name + "\"(을)를 업그레이드 하겠습니까?";
                // Pressing yes routes back to dele_popup_yes on this row, and the prices are
                // copied from the current getters.
                GUI_System_popup.shared.dele_btn_click_yes = dele_popup_yes;
                GUI_System_popup.shared.GemPrice		= ItemPriceGem;
		        GUI_System_popup.shared.RubyPrice		= ItemPriceRuby;
                GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO_RUBY_GEM);
                // navi
                GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.UPGRADE;
                GUI_System_popup.shared.SkillType = m_comp_Item_icon_type;
                GUI_System_popup.shared.UpgradeLevel = m_upgrade_level;
		    }
		}
	}

    public void RefreshLevelShow(uint uiCharID)
    {
        // Picks the per-character level field that matches this row's icon type; any other type
        // leaves UpgradeLevel unchanged. Assigning UpgradeLevel also refreshes the gauge and the
        // prices.
        if (m_comp_Item_icon_type == enITEM_ICON_TYPE.ICON_FLY_WALK)
        {
            UpgradeLevel = GlobalData._GData.CharList[uiCharID].SprinterLevel;
        }
        else if (m_comp_Item_icon_type == enITEM_ICON_TYPE.ICON_MAGNETIC)
        {
            UpgradeLevel = GlobalData._GData.CharList[uiCharID].TaichiLevel;
        }
        else if (m_comp_Item_icon_type == enITEM_ICON_TYPE.ICON_GENSENG)
        {
            UpgradeLevel = GlobalData._GData.CharList[uiCharID].GinsengLevel;   
        }
        else if (m_comp_Item_icon_type == enITEM_ICON_TYPE.ICON_AUTO_HIT)
        {
            UpgradeLevel = GlobalData._GData.CharList[uiCharID].StrikeLevel;
        }
        else if (m_comp_Item_icon_type == enITEM_ICON_TYPE.ICON_INVISIBLE)
        {
            UpgradeLevel = GlobalData._GData.CharList[uiCharID].TaoistLevel;
        }
    }

    /// <summary>
    /// dele (팝업 - yes)
    /// </summary>
    protected void dele_popup_yes() {
        if (GUI_System_popup.shared != null)
        {
            // Clears back navigation, then replaces the yes/no popup with an OK popup carrying the
            // completion message.
            GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
            GUI_System_popup.shared.PopupMsg = "업그레이드를 완료 하였습니다.";
            GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
        }
    }
}
