/*
 * Shows one real-money ruby pack in the shop. The type picks the icon, and the price and ruby
 * amount are written to their widgets as they are set. Btn_select_Item opens a plain yes/no popup
 * whose message includes the price, then hands the popup this pack's product code. Its yes handler
 * only shows a completion message.
 */
using UnityEngine;
using RenbeTra;
using RenbeTra.NetworkLib;

//################################################################
/*!
	@brief		루비 파츠 관리 Class
	@see		루비 파츠 관리 Class
	@ingroup	Client_Unit
	@version	1.0
	@date		2013/6/10
*/
//################################################################

public class GUI_Parts_ruby_item : MonoBehaviour
{	
	public UISprite compRubyIcon;
	public UILabel compRubyName;
	public UILabel compRubyPrice;
	/// <summary>
	/// This helper renders the number of rubies in the pack through SetPrice.
	/// </summary>
	public NGUIHelper_Display_ruby_price compRubyCount; 
	
	protected enRUBY_TYPE m_ruby_type;
	protected string m_product_name;
	protected int m_ruby_price;
	protected int m_ruby_count;
	/// <summary>
	/// This product code string is passed to the popup when a purchase starts.
	/// </summary>
	protected string m_ruby_code;	
	
	public enRUBY_TYPE RubyIcon
	{
		get { return m_ruby_type; }
		set
		{
			m_ruby_type = value;
			// Five types map to sprites, and each branch checks the icon for null. Any other type
			// leaves the sprite unchanged.
			if (m_ruby_type == enRUBY_TYPE.RUBY_DIAMOND)
			{
				if ( null != compRubyIcon )
				{
					compRubyIcon.spriteName = "icon_ruby_diamond";
				}
			}
			else if (m_ruby_type == enRUBY_TYPE.RUBY_ROCK)
			{
				if ( null != compRubyIcon )
				{
					compRubyIcon.spriteName = "icon_ruby_rock";
				}
			}
			else if (m_ruby_type == enRUBY_TYPE.RUBY_POCKET)
			{
				if ( null != compRubyIcon )
				{
					compRubyIcon.spriteName = "icon_ruby_pocket";
				}
			}
			else if (m_ruby_type == enRUBY_TYPE.RUBY_BAG)
			{
				if ( null != compRubyIcon )
				{
					compRubyIcon.spriteName = "icon_ruby_bag";
				}
			}
			else if (m_ruby_type == enRUBY_TYPE.RUBY_BOX)
			{
				if ( null != compRubyIcon )
				{
					compRubyIcon.spriteName = "icon_ruby_box";
				}
			}
		}
	}
	
	public string RubyProductName
	{
		get { return m_product_name; }
		set
		{
			m_product_name = value;
			// Unlike the other setters, this one writes the name label without a null check.
			compRubyName.text = m_product_name;
		}
	}
	
	public int RubyPrice
	{
		get { return m_ruby_price; }
		set
		{
			m_ruby_price = value;
			
			if ( null != compRubyPrice )
			{
				// The "\\ " escape produces a backslash followed by a space, so 3300 shows as "\
				// 3,300".
				compRubyPrice.text = "\\ " + m_ruby_price.ToString("N0");
			}
		}
	}

	public int RubyCount
	{
		get { return m_ruby_count; }
		set
		{
			m_ruby_count = value;
			
			if ( null != compRubyCount )
			{
				compRubyCount.SetPrice(m_ruby_count);
			}
		}
	}

	public string RubyCode
	{
		get { return m_ruby_code; }
		set
		{
			m_ruby_code = value;
		}
	}
	
	
	protected void Btn_select_Item()
	{
		if ( null != GUI_System_popup.shared )
		{
			// The price is joined without formatting here, so 3300 appears as "3300" inside the
			// message, unlike the "3,300" on the row.
			GUI_System_popup.shared.PopupMsg = "\"" + m_product_name + "\"(을)를 구매하시겠습니까?" 
												+ "\n\n" 
												+ "구매하시면 " + m_ruby_price + "원이 결제됩니다";
			GUI_System_popup.shared.dele_btn_click_yes = dele_popup_yes;
			// POPUP_YES_NO is used because this purchase carries no gem or ruby price.
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO);
			
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.RUBY;
			// The product code is set after DispPopup, so the popup gets it after it is already
			// shown.
			GUI_System_popup.shared.RubyCode = this.m_ruby_code;
		}
	}	
	
	
	protected void dele_popup_yes()
	{
		if ( null != GUI_System_popup.shared )
		{
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
			GUI_System_popup.shared.PopupMsg = "구매를 완료 하였습니다.";
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
		}
	}
}
