/*
 * Drives the single shared popup dialog. DispPopup shows it and arranges its buttons, price labels
 * and background for one of four popup types. Each button handler then runs a callback or forwards
 * a gem or ruby purchase to the upgrade, character or item screen. m_popup_call_count tracks
 * DispPopup calls against ClearPopup calls. The popup hides, and its callbacks are dropped, only
 * when every showing has been cleared. For POPUP_YES_NO_RUBY_GEM, callers set GemPrice, RubyPrice
 * and the code and level properties before calling DispPopup, since both display and purchase read
 * them.
 */
using UnityEngine;

public class GUI_System_popup : MonoBehaviour 
{
	public	GameObject	Btn_yes;
	public  GameObject  Btn_ok;
	public	GameObject	Btn_no;
	
	public	UISprite 	compPopupBack;
	public	UILabel		compPopupMsg;
	public	GameObject	compGemPriceBack;
	public  GameObject	compRubyPriceBack;
	public  UILabel		compGemPrice;
	public	UILabel		compRubyPrice;
	public  UILabel		compNoticeWhichMoney;
	public	UISprite	compChecker;
	
	/// <summary>
	/// Number of DispPopup calls not yet matched by ClearPopup; the popup hides only when this
	/// returns to zero.
	/// </summary>
	protected int			m_popup_call_count;
	
	/// <summary>
	/// Currency chosen for POPUP_YES_NO_RUBY_GEM: 0 for gems, 1 for rubies, set by Btn_click_gem
	/// and Btn_click_ruby.
	/// </summary>
	protected int 			m_i_which_price;
	protected enPOPUP_TYPE 	m_popup_type;
	
	protected string		m_str_popup_msg;
	protected int 			m_i_gem_price;
	protected int 			m_i_ruby_price;
	
	protected int			m_upgrade_level;		//업그레이드 돈들어간 데이터 담는 변수
	protected enPOPBACK_TYPE m_backUI_type;			//업그레이드인지 캐릭터인지 결정 해줄변수
	protected enITEM_ICON_TYPE m_skill_type;		//업그레이드 돈들어간 데이터 담는 변수
	protected int			m_character_code;		//캐릭터 돈들어간 데이터 담는 변수
	protected int			m_item_code;			//아이템 돈들어간 데이터 담는 변수
	protected string		m_ruby_code;			//루비결제 돈들어간 데이터 담는 변수
	
	/// <summary>
	/// Callbacks for the yes, no and ok buttons; ClearPopup sets all three to null when the popup
	/// hides, so they are assigned anew for each showing.
	/// </summary>
	[HideInInspector]
	public Btn_click 		dele_btn_click_yes = null;
	
	[HideInInspector]
	public Btn_click 		dele_btn_click_no = null;
	
	[HideInInspector]
	public Btn_click 		dele_btn_click_ok = null;
	
	public static		GUI_System_popup shared = null;
	
	void Awake()
	{
		shared	=	this;
		// The count starts at 0, so this call takes it to -1, hides the popup and resets the count
		// to 0.
		ClearPopup();
	}
	
	public void DispPopup(enPOPUP_TYPE _popup_type)
	{
		this.gameObject.SetActive(true);
		m_popup_type	=	_popup_type;
		
		if(_popup_type == enPOPUP_TYPE.POPUP_NEED_CLOVER)
		{
			if(Btn_yes != null)
			{
				Btn_yes.active 	= true;
			}
			
			if(Btn_no != null)
			{
				Btn_no.active	=	true;
			}
			
			if(Btn_ok != null)
			{
				Btn_ok.active	=	false;
			}
			
			if(compGemPrice != null)
			{
				compGemPrice.enabled = false;
			}
			
			if(compGemPriceBack != null)
			{
				compGemPriceBack.active = false;
			}
			
			if(compRubyPrice != null)
			{
				compRubyPrice.enabled = false;
			}
			
			if(compRubyPriceBack != null)
			{
				compRubyPriceBack.active = false;
			}
			
			if(compChecker != null)
			{
				compChecker.enabled	=	false;
			}
			
			if(compNoticeWhichMoney != null)
			{
				compNoticeWhichMoney.enabled		=	false;
			}
			
			if(compPopupBack != null)
			{
				compPopupBack.spriteName		=	"popup_need_clover";
				// A background height of 840 puts its bottom edge at -420, so yes and no land at
				// -420 + 54 + 40 = -326.
				compPopupBack.transform.localScale = new Vector3(681f, 840f, 0f);
				
				float _yy = compPopupBack.transform.localScale.y * 0.5f;
				Vector3 _vPos = Btn_yes.transform.localPosition;
				_vPos.y = -_yy + 54f + 40f;
				Btn_yes.transform.localPosition = _vPos;

				_yy = compPopupBack.transform.localScale.y * 0.5f;
				_vPos = Btn_no.transform.localPosition;
				_vPos.y = -_yy + 54f + 40f;
				Btn_no.transform.localPosition = _vPos;
			}
			
			if(compPopupMsg != null)
			{
				compPopupMsg.enabled = false;
			}
		}
		else
		{
			if(compPopupBack != null)
			{
				compPopupBack.spriteName		=	"popup_back";
				compPopupBack.transform.localScale = new Vector3(682f, 742f, 0f);
			}
		}
		
		if(_popup_type == enPOPUP_TYPE.POPUP_OK)
		{
			if(Btn_yes != null)
			{
				Btn_yes.active 	= false;
			}
			
			if(Btn_no != null)
			{
				Btn_no.active	=	false;
			}
			
			if(Btn_ok != null)
			{
				Btn_ok.active	=	true;
			}
			
			if(compGemPrice != null)
			{
				compGemPrice.enabled = false;
			}
			
			if(compGemPriceBack != null)
			{
				compGemPriceBack.active = false;
			}
			
			if(compRubyPrice != null)
			{
				compRubyPrice.enabled = false;
			}
			
			if(compRubyPriceBack != null)
			{
				compRubyPriceBack.active = false;
			}
			
			if(compChecker != null)
			{
				compChecker.enabled	=	false;
			}
			
			if(compNoticeWhichMoney != null)
			{
				compNoticeWhichMoney.enabled		=	false;
			}
			
			if(compPopupMsg != null)
			{
				compPopupMsg.enabled = true;
			}
		}
		else if(_popup_type == enPOPUP_TYPE.POPUP_YES_NO)
		{
			if(Btn_yes != null)
			{
				Btn_yes.active 	= true;
			}
			
			if(Btn_no != null)
			{
				Btn_no.active	=	true;
			}
			
			if(Btn_ok != null)
			{
				Btn_ok.active	=	false;
			}
			
			if(compGemPrice != null)
			{
				compGemPrice.enabled = false;
			}
			
			if(compGemPriceBack != null)
			{
				compGemPriceBack.active = false;
			}
			
			if(compRubyPrice != null)
			{
				compRubyPrice.enabled = false;
			}
			
			if(compRubyPriceBack != null)
			{
				compRubyPriceBack.active = false;
			}
			
			if(compChecker != null)
			{
				compChecker.enabled	=	false;
			}
			
			if(compNoticeWhichMoney != null)
			{
				compNoticeWhichMoney.enabled		=	false;
			}
			
			if(compPopupMsg != null)
			{
				compPopupMsg.enabled = true;
			}	
		}
		else if(_popup_type == enPOPUP_TYPE.POPUP_YES_NO_RUBY_GEM)
		{
			if(Btn_yes != null)
			{
				Btn_yes.active 	= true;
			}
			
			if(Btn_no != null)
			{
				Btn_no.active	=	true;
			}
			
			if(Btn_ok != null)
			{
				Btn_ok.active	=	false;
			}
			
			// Each price label and its backing show only for a non-zero price, so GemPrice and
			// RubyPrice must be set before this call.
			if(compGemPrice != null)
			{
				if(m_i_gem_price != 0)
				{
					compGemPrice.enabled = true;
				}
				else
				{
					compGemPrice.enabled = false;
				}
			}
			
			if(compGemPriceBack != null)
			{
				if(m_i_gem_price != 0)
				{
					compGemPriceBack.active = true;
				}
				else
				{
					compGemPriceBack.active = false;
				}
			}
			
			if(compRubyPrice != null)
			{
				if(m_i_ruby_price != 0)
				{
					compRubyPrice.enabled = true;
				}
				else
				{
					compRubyPrice.enabled = false;
				}
			}
			
			if(compRubyPriceBack != null)
			{
				if(m_i_ruby_price != 0)
				{
					compRubyPriceBack.active = true;
				}
				else
				{
					compRubyPriceBack.active = false;
				}
			}
			
			if(compChecker != null)
			{
				if(m_i_gem_price != 0 || m_i_ruby_price != 0)
				{
					compChecker.enabled	=	true;
				}
				else
				{
					compChecker.enabled	=	false;
				}
			}
			
			if(compNoticeWhichMoney != null)
			{
				compNoticeWhichMoney.enabled		=	true;
			}
			
			// Preselects gems when a gem price exists, otherwise rubies; if both are zero,
			// m_i_which_price keeps its earlier value.
			if(m_i_gem_price != 0 )
			{
				Btn_click_gem();
			}
			else if(m_i_ruby_price != 0)
			{
				Btn_click_ruby();
			}
			
			if(compPopupMsg != null)
			{
				compPopupMsg.enabled = true;
			}
		}
		
		m_popup_call_count++;
	}
	
	public void ClearPopup()
	{
		m_popup_call_count--;
		// Example: two DispPopup calls raise the count to 2. The first ClearPopup leaves 1 and the
		// popup stays up; the second reaches 0 and hides it.
		if(m_popup_call_count <= 0)
		{
			this.gameObject.SetActive(false);
			
			
			dele_btn_click_yes = null;
			dele_btn_click_no = null;
			dele_btn_click_ok = null;
			
			m_popup_call_count = 0;
		}
	}
	
	public string PopupMsg
	{
		set
		{
			this.m_str_popup_msg	=	value;
			if(compPopupMsg != null)
			{
				compPopupMsg.text		=	m_str_popup_msg;
			}   
		}
		get
		{
			return this.m_str_popup_msg;
		}
	}
	
	public int GemPrice
	{
		set
		{
			this.m_i_gem_price	=	value;
			// N0 formats with group separators and no decimals in the current culture, e.g. 12500
			// becomes 12,500 under an English culture.
			compGemPrice.text		=	this.m_i_gem_price.ToString("N0");
		}
		get
		{
			return this.m_i_gem_price;
		}
	}
	
	public int RubyPrice
	{
		set
		{
			this.m_i_ruby_price	=	value;
			compRubyPrice.text		=	this.m_i_ruby_price.ToString("N0");
		}
		get
		{
			return this.m_i_ruby_price;
		}
	}
	
	public int UpgradeLevel
	{
		set
		{
			this.m_upgrade_level = value;
		}
		get
		{
			return this.m_upgrade_level;
		}
	}
	
	public enPOPBACK_TYPE BackUIType
	{
		set
		{
			this.m_backUI_type = value;
		}
		get
		{
			return this.m_backUI_type;
		}
	}
	
	public enITEM_ICON_TYPE SkillType
	{
		set
		{
			this.m_skill_type = value;
		}
		get
		{
			return this.m_skill_type;
		}
	}
	
	public int CharacterCode
	{
		set
		{
			m_character_code = value;
		}
		get
		{
			return this.m_character_code;
		}
	}
	
	public int ItemCode
	{
		set
		{
			m_item_code = value;
		}
		get
		{
			return this.m_item_code;
		}
	}
	
	public string RubyCode
	{
		set
		{
			m_ruby_code = value;
		}
		get
		{
			return this.m_ruby_code;
		}
	}
	
	/// <summary>
	/// Only the yes button's types are handled here; for POPUP_OK this does nothing.
	/// </summary>
	public void Btn_click_yes()
	{
		if(m_popup_type == enPOPUP_TYPE.POPUP_YES_NO_RUBY_GEM)
		{
			// A shortfall in the chosen currency only changes the notice text and returns, leaving
			// the popup open for another choice.
			if(m_i_which_price == 0)
			{
				if((long)GlobalData._GData.MyInfo.GemNum < m_i_gem_price)
				{	//젬이 부족하다.
					compNoticeWhichMoney.text = "젬이 부족합니다.";
					
					return;
				}
			}
			else if(m_i_which_price == 1)
			{
				if((long)GlobalData._GData.MyInfo.RubyNum < m_i_ruby_price)
				{	//루비가 부족하다.
					compNoticeWhichMoney.text = "루비가 부족합니다.";
					
					return;
				}
			}
			
			// Passes the chosen currency (0 gem, 1 ruby) and its price to the screen named by
			// BackUIType; this branch does not close the popup.
			if(m_backUI_type == enPOPBACK_TYPE.UPGRADE)
			{//업그레이드가 호출하였다면...
				enCHAR_CATEGORY		eCHAR	= SaveDataManager.shared.Load_character_category();
				int iChar = CharacterID(eCHAR);
				
				if(m_i_which_price == 0)
				{
					// Requests the level one above UpgradeLevel for the current character's server
					// ID.
					GUI_System_upgrade.shared.UpgradeDataRes(iChar, (int)m_skill_type, m_upgrade_level + 1, 0, m_i_gem_price);
				}
				else if(m_i_which_price == 1)
				{
					GUI_System_upgrade.shared.UpgradeDataRes(iChar, (int)m_skill_type, m_upgrade_level + 1, 1, m_i_ruby_price);
				}
			}
			else if(m_backUI_type == enPOPBACK_TYPE.CHARACTER)
			{//캐릭터가 호출하였다면...
				if(m_i_which_price == 0)
				{
					GUI_System_character.shared.SelectCharacterData(m_character_code, 0, m_i_gem_price);
				}
				else if(m_i_which_price == 1)
				{
					GUI_System_character.shared.SelectCharacterData(m_character_code, 1, m_i_ruby_price);
				}
			}
			else if(m_backUI_type == enPOPBACK_TYPE.ITEM)
			{
				if(m_i_which_price == 0)
				{
					GUI_System_item.shared.SetBuyItemData(m_item_code, 1, 0, m_i_gem_price);
				}
				else if(m_i_which_price == 1)
				{
					GUI_System_item.shared.SetBuyItemData(m_item_code, 1, 1, m_i_ruby_price);
				}
			}
		}
		else if(m_popup_type == enPOPUP_TYPE.POPUP_YES_NO)
		{
			// RUBY purchases open the store dialog with RubyCode and leave the popup shown; other
			// YES_NO popups run the yes callback and then close.
			if(m_backUI_type == enPOPBACK_TYPE.RUBY)
			{
				TStoreAndroidLib.shared.popPurchaseDlg(m_ruby_code);
			}
			else
			{
				// The callback runs before ClearPopup, which nulls it. If the callback calls
				// DispPopup, the count goes from 1 to 2 and ClearPopup only brings it back to 1,
				// so the new popup stays up.
				if(dele_btn_click_yes != null)
					dele_btn_click_yes();
				
				ClearPopup();
			}
		}
		else if(m_popup_type == enPOPUP_TYPE.POPUP_NEED_CLOVER)
		{
			if(dele_btn_click_yes != null)
				dele_btn_click_yes();
			
			ClearPopup();
		}
	}
	
	/// <summary>
	/// No and ok each run their callback, if one is set, then count one showing as closed.
	/// </summary>
	public void Btn_click_no()
	{
		if(dele_btn_click_no != null)
			dele_btn_click_no();
		
		ClearPopup();
	}
	
	public void Btn_click_ok()
	{
		if(dele_btn_click_ok != null)
			dele_btn_click_ok();

		ClearPopup();
		
	}
	
	/// <summary>
	/// Maps a character category to its server ID through Util.
	/// </summary>
	public int CharacterID(enCHAR_CATEGORY character)
	{
		return Util.charCategory_to_charServerID(character);
	}
	
	public void Btn_click_gem()
	{
		// Moves the checker mark onto the gem price label and selects gems for the next
		// Btn_click_yes.
		compChecker.transform.localPosition		=	compGemPrice.transform.localPosition;
		
		m_i_which_price = 0;
		compNoticeWhichMoney.text = "젬을 사용합니다";
	}
	
	public void Btn_click_ruby()
	{
		// Same as Btn_click_gem, but for the ruby label and rubies.
		compChecker.transform.localPosition		=	compRubyPrice.transform.localPosition;
		
		m_i_which_price = 1;
		compNoticeWhichMoney.text = "루비를 사용합니다";
	}
}
