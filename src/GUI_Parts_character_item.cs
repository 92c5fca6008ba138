/*
 * Shows one character as a row in the shop and lets the player buy it or pick it for play. The
 * setters store each value and copy it into the NGUI widgets. CharacterState decides whether the
 * row shows the ready/using button or the two price tags. A purchase starts in Btn_select_Item,
 * which fills the shared popup and registers dele_popup_yes as its yes handler; that handler turns
 * the row READY. Btn_Ready_Using then moves a READY row to USING, saves the category and hands its
 * server code to GUI_System_character.
 */
using UnityEngine;
using RenbeTra;
using RenbeTra.NetworkLib;

//################################################################
/*!
	@brief		캐릭터 파츠 관리 Class
	@see		캐릭터 파츠 관리 Class
	@ingroup	Client_Unit
	@version	1.0
	@date		2013/6/10
*/
//################################################################

public class GUI_Parts_character_item : MonoBehaviour
{	
	/// <summary>
	/// These widgets are assigned in the inspector. Only compCharacterName and compCharacterDetail
	/// are null-checked before use; the icon, button and price widgets are used directly by the
	/// Character, CharacterState and price setters.
	/// </summary>
	public UISprite			compCharacterIcon;
	public UILabel			compCharacterName;
	public UILabel			compCharacterDetail;
	public UISprite			compReady_Using_Button;
	
	/// <summary>
	/// These backgrounds are shown and hidden together with the price labels beside them, first by
	/// CharacterState and then by the price setters.
	/// </summary>
	public UISprite			compCharacterRubyPriceBack;
	public UISprite			compCharacterGemPriceBack;
	
	public UILabel			compCharacterRubyPrice;
	public UILabel			compCharacterGemPrice;
	
	
	/// <summary>
	/// Both fields start as empty strings, so the getters and the purchase popup message never get
	/// null before a name or detail is set.
	/// </summary>
	protected string 		m_character_name = string.Empty;
	protected string 		m_character_detail = string.Empty;
	
	/// <summary>
	/// Awake looks this up on the button's object; it stays null if that button is unassigned or
	/// carries no UIButtonScale.
	/// </summary>
	protected UIButtonScale	m_uiButtonScale = null;
	
	
	protected enCHAR_CATEGORY m_character_category;
	/// <summary>
	/// This state chooses the layout in CharacterState and which click handler acts: NONE allows
	/// buying, READY allows selecting, and USING ignores clicks.
	/// </summary>
	protected enCHAR_ITEM_STATE m_char_item_state;

	/// <summary>
	/// The price setters keep both values at zero or above.
	/// </summary>
	protected int			m_character_gem_price;
	protected int			m_character_ruby_price;
	
//================================================================
/*
	< 구현부 >
*/
//================================================================	
	
	void Awake()
	{
		// Guarding this lookup lets Awake run on a row that has no button assigned.
		if ( null != compReady_Using_Button )
		{
			m_uiButtonScale = compReady_Using_Button.gameObject.GetComponent<UIButtonScale>();
		}
	}
	
	public string CharacterName
	{
		get { return m_character_name; }
		// The value is stored even when the label is missing, so the getter still returns it.
		set
		{
			m_character_name = value;
			if ( compCharacterName != null )
			{	
				compCharacterName.text = m_character_name;
			}
		}
	}
	
	public string CharacterDetail
	{
		get { return m_character_detail;	}
		set
		{
			m_character_detail = value;
			if ( compCharacterDetail != null )
			{	
				compCharacterDetail.text = m_character_detail;
			}
		}
	}
	
	public enCHAR_CATEGORY Character
	{
		get { return this.m_character_category; }
		set
		{
			m_character_category = value;
			
			// Each listed category picks its own icon sprite. Any other category falls through to
			// the kungcat sprite.
			if ( m_character_category == enCHAR_CATEGORY.RIVAL )
			{
				compCharacterIcon.spriteName = "icon_char_kungdog";
			}
			else if ( m_character_category == enCHAR_CATEGORY.KUNG_SISTER )
			{
				compCharacterIcon.spriteName = "icon_char_kungsister";
			}
			else if ( m_character_category == enCHAR_CATEGORY.MONKEY )
			{
				compCharacterIcon.spriteName = "icon_char_monkey";
			}
			else if ( m_character_category == enCHAR_CATEGORY.LION )
			{
				compCharacterIcon.spriteName = "icon_char_lion";
			}
			else
			{
				compCharacterIcon.spriteName = "icon_char_kungcat";
			}
		}
	}
	
	public enCHAR_ITEM_STATE CharacterState
	{
		get { return m_char_item_state;	}
		set
		{
			m_char_item_state = value;
			
			// READY and USING both show the button, each with its own sprite, and disable all four
			// price widgets. Any other state hides the button and enables the prices. The price
			// setters also change alpha, so a price appears only if both allow it: state NONE with
			// a gem price of 0 leaves the gem label enabled but at alpha 0.
			if ( m_char_item_state == enCHAR_ITEM_STATE.READY )
			{
				compReady_Using_Button.enabled = true;
				compReady_Using_Button.spriteName = "btn_char_ready";
	
				compCharacterGemPrice.enabled = false;
				compCharacterGemPriceBack.enabled = false;
				
				compCharacterRubyPrice.enabled = false;
				compCharacterRubyPriceBack.enabled = false;
				
			}
			else if ( m_char_item_state == enCHAR_ITEM_STATE.USING )
			{
				compReady_Using_Button.enabled = true;
				compReady_Using_Button.spriteName = "btn_char_using";
				compCharacterGemPrice.enabled = false;
				compCharacterGemPriceBack.enabled = false;
				
				compCharacterRubyPrice.enabled = false;
				compCharacterRubyPriceBack.enabled = false;
			}
			else
			{
				compReady_Using_Button.enabled = false;
				compCharacterGemPrice.enabled = true;
				compCharacterGemPriceBack.enabled = true;
				
				compCharacterRubyPrice.enabled = true;
				compCharacterRubyPriceBack.enabled =true;
			}
		}
	}
	
	public int CharacterGemPrice
	{
		get { return m_character_gem_price; }
		set
		{
			// Negative inputs become 0. For example, -5 is below the minimum 0, so 0 is stored,
			// while 1200 lies between 0 and 1201 and is kept as is.
			m_character_gem_price = Mathf.Clamp(value, 0, value+1);
			
			// A zero price hides the label and its background through alpha and leaves the old
			// text in place. A nonzero price is shown with group separators from "N0", for example
			// 12000 as "12,000".
			if ( m_character_gem_price == 0 )
			{
				compCharacterGemPrice.alpha = 0.0f;
				compCharacterGemPriceBack.alpha = 0.0f;
			}
			else
			{
				compCharacterGemPrice.alpha = 1.0f;
				compCharacterGemPriceBack.alpha = 1.0f;
				compCharacterGemPrice.text = m_character_gem_price.ToString("N0");
			}
		}
	}
	
	public int CharacterRubyPrice
	{
		get { return m_character_ruby_price; }
		set
		{
			// This works like the gem setter: negatives become 0, and 0 hides the ruby label and
			// background through alpha.
			m_character_ruby_price = Mathf.Clamp(value, 0, value+1);
			
			if ( m_character_ruby_price == 0 )
			{
				compCharacterRubyPrice.alpha = 0.0f;
				compCharacterRubyPriceBack.alpha = 0.0f;
			}
			else
			{
				compCharacterRubyPrice.alpha = 1.0f;
				compCharacterRubyPriceBack.alpha = 1.0f;
				compCharacterRubyPrice.text = m_character_ruby_price.ToString("N0");
			}
		}
	}
	

	// Input 처리
	protected void Btn_Ready_Using()
	{
		// The state is set to USING before RefreshReadyUsingButton is given this row, so the row
		// already shows the "using" sprite when the other rows are refreshed.
		if ( m_char_item_state == enCHAR_ITEM_STATE.READY )
		{
			this.CharacterState = enCHAR_ITEM_STATE.USING;
			GUI_System_character.shared.RefreshReadyUsingButton(this);
			
			// The chosen category is saved only when a SaveDataManager exists.
			if ( null != SaveDataManager.shared)
				SaveDataManager.shared.Save_character_category(this.Character);
			
			// The server receives the numeric character ID from SelectCharacterCode, not the enum
			// value.
			if ( null != GUI_System_character.shared )
				GUI_System_character.shared.UseCharacterData(SelectCharacterCode(m_character_category));
		}
		else if ( m_char_item_state == enCHAR_ITEM_STATE.USING )
		{
			// 아무작업 안함
		}
		else
		{
			// Reached for any state other than READY or USING, such as NONE.
			Debug.Log("Character Item state is wrong!!");
		}
	}
	
	protected void Btn_select_Item()
	{
		// Only a row that is not yet owned (NONE) opens the purchase popup; clicks on READY and
		// USING rows are ignored here.
		if ( m_char_item_state == enCHAR_ITEM_STATE.NONE )
		{
			if ( null != GUI_System_popup.shared )
			{
				GUI_System_popup.shared.PopupMsg = "\"" + m_character_name + "\"(을)를 구매하시겠습니까?";
				// The popup keeps this row's handler, so a yes answer changes the state of this
				// row only.
				GUI_System_popup.shared.dele_btn_click_yes = dele_popup_yes;
				GUI_System_popup.shared.GemPrice = CharacterGemPrice;
				GUI_System_popup.shared.RubyPrice = CharacterRubyPrice;
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO_RUBY_GEM);
				// BackUIType and CharacterCode are set after DispPopup, so they reach the popup
				// after it is already shown.
				GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.CHARACTER;
				
				GUI_System_popup.shared.CharacterCode = SelectCharacterCode(this.m_character_category);
			}
		}
	}
	
	
	public int SelectCharacterCode(enCHAR_CATEGORY item)
	{
		// This relies on Util to map a category to its server ID.
		return Util.charCategory_to_charServerID(item);
	}
	
	protected void dele_popup_yes()
	{
		if ( null != GUI_System_popup.shared )
		{
			// The row becomes READY before the completion popup is shown. Clearing BackUIType
			// keeps that popup from being tied to the character screen.
			CharacterState = enCHAR_ITEM_STATE.READY;
			
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
			GUI_System_popup.shared.PopupMsg = "구매를 완료 하였습니다.";
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
		}
	}
}
