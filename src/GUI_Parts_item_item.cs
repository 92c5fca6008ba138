/*
 * Shows one usable item as a row in the shop. The setters mirror the name, owned count, prices and
 * icon into NGUI widgets. RefreshCount reads the owned quantity from GlobalData's ItemList, keyed
 * by ItemCode, so ItemCode must be set first. Btn_select_Item fills the shared popup with this
 * item's prices and code and registers dele_popup_yes, which only shows the completion message.
 */
using UnityEngine;
using RenbeTra;
using RenbeTra.NetworkLib;

//################################################################
/*!
	@brief		아이템 파츠 관리 Class
	@see		아이템 파츠 관리 Class
	@ingroup	Client_Unit
	@version	1.0
	@date		2013/6/10
*/
//################################################################

public class GUI_Parts_item_item : MonoBehaviour
{
	public UISprite compItemIcon;
	public UILabel compItemName;
	public UILabel compItemGemPrice;
	public UILabel compItemRubyPrice;

	public UISprite compItemGemPriceBack;
	public UISprite compItemRubyPriceBack;
	
	public UILabel compItemCount;

	
	protected string m_item_name;
	/// <summary>
	/// This field is public, so code that writes it directly skips the ItemCount setter and leaves
	/// the count label unchanged.
	/// </summary>
	public 	int m_item_count;
	protected int m_item_gem_price;
	protected int m_item_ruby_price;
	
	protected enUSABLE_ITEM_TYPE m_usable_item_type;	
	protected int m_item_code;
	
	
	public string ItemName
	{
		get { return m_item_name; }
		set
		{
			m_item_name = value;
			if ( compItemName != null )
			{	
				compItemName.text = m_item_name;
			}
		}
	}
	
	public int ItemCount
	{
		get { return m_item_count; }
		set
		{
			// The label uses group separators, so a count of 1500 shows as "1,500".
			m_item_count = value;
			if ( compItemCount != null )
			{	
				compItemCount.text = m_item_count.ToString("N0");
			}
		}
	}

	
	public int ItemGemPrice
	{
		get { return m_item_gem_price; }
		set
		{
			// Negatives are stored as 0, for example -3 becomes 0. At zero, both price widgets are
			// faded out, but only when the price label exists.
			m_item_gem_price = Mathf.Clamp(value, 0, value+1);
			
			if ( m_item_gem_price == 0 )
			{
				if ( null != compItemGemPrice )
				{
					compItemGemPrice.alpha = 0.0f;
					compItemGemPriceBack.alpha = 0.0f;
				}
			}
			else
			{
				// A nonzero price only rewrites the text here; this setter does not set alpha for
				// nonzero prices.
				if ( null != compItemGemPrice )
				{
					compItemGemPrice.text = m_item_gem_price.ToString("N0");
				}
			}
		}
	}
	
	public int ItemRubyPrice
	{
		get { return m_item_ruby_price; }
		set
		{
			// This works like ItemGemPrice: negatives become 0, and 0 fades out the ruby label and
			// its background.
			m_item_ruby_price = Mathf.Clamp(value, 0, value+1);
			
			if ( m_item_ruby_price == 0 )
			{
				if ( null != compItemRubyPrice )
				{
					compItemRubyPrice.alpha = 0.0f;
					compItemRubyPriceBack.alpha = 0.0f;
				}
			}
			else
			{
				if ( null != compItemRubyPrice )
				{
					compItemRubyPrice.text = m_item_ruby_price.ToString("N0");
				}
			}
		}
	}
	
	public enUSABLE_ITEM_TYPE UsableItemType
	{
		get { return m_usable_item_type; }
		set
		{
			m_usable_item_type = value;
			// Only CHECK_POINT and REVIVAL pick a sprite; any other type leaves the icon as it
			// was.
			if (m_usable_item_type == enUSABLE_ITEM_TYPE.CHECK_POINT)
			{
				compItemIcon.spriteName = "item_icon_checkPoint";
			}
			else if (m_usable_item_type == enUSABLE_ITEM_TYPE.REVIVAL)
			{
				compItemIcon.spriteName = "item_icon_revival";
			}
		}
	}
	
	public int ItemCode
	{
		get { return m_item_code; }
		set
		{
			m_item_code = value;
		}
	}
	
	public void RefreshCount()
	{
		// The code is cast to uint to match the ItemList keys. If the item is not in the list, the
		// count keeps its previous value.
		if (GlobalData._GData.ItemList.ContainsKey((uint)ItemCode))
		{
			// ItemValue is cast to int and goes through the ItemCount setter, so the label updates
			// as well.
			this.ItemCount = (int)GlobalData._GData.ItemList[(uint)ItemCode].ItemValue;
		}
	}
	
	protected void Btn_select_Item()
	{
		// There is no ownership check: every click opens the purchase popup, even for items
		// already held.
		if ( null != GUI_System_popup.shared )
		{
			GUI_System_popup.shared.PopupMsg = "\"" + m_item_name + "\"(을)를 구매하시겠습니까?";
			GUI_System_popup.shared.dele_btn_click_yes = dele_popup_yes;
			GUI_System_popup.shared.GemPrice = ItemGemPrice;
			GUI_System_popup.shared.RubyPrice = ItemRubyPrice;
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO_RUBY_GEM);
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.ITEM;
			
			// The item code is handed to the popup after it is displayed.
			GUI_System_popup.shared.ItemCode = this.m_item_code;	
		}
	}
	
	protected void dele_popup_yes()
	{
		if ( null != GUI_System_popup.shared )
		{
			// The count is not refreshed here; the displayed quantity changes only when
			// RefreshCount or ItemCount is called.
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
			GUI_System_popup.shared.PopupMsg = "구매를 완료 하였습니다.";
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
		}
	}

}
