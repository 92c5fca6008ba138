/*
 * One clover-purchase row. The setters push the count and price into display helpers. A click
 * checks the player's ruby balance, then either asks for confirmation or reports too few rubies.
 * Confirming forwards the purchase to GUI_System_clover_buy.
 */
using UnityEngine;

public class GUI_Parts_main_clover_buy : MonoBehaviour {

	public NGUIHelper_Display_ruby_price compCloverCount;
	public NGUIHelper_Display_price compRubyPrice;

	protected int m_ruby_price;
	protected int m_clover_count;
	public int RubyPrice {
		get {
			return m_ruby_price;
		}
		set {
			m_ruby_price = value;
			compRubyPrice.SetPrice(m_ruby_price);
		}
	}
	public int CloverCount {
		get {
			return m_clover_count;
		}
		set {
			m_clover_count = value;
			compCloverCount.SetPrice(m_clover_count);
		}
	}

	protected void btn_click_clover_buy() {
		if(GUI_System_popup.shared != null) {
			// A balance equal to the price counts as enough. The Yes delegate is set only on this
			// branch, so the OK popup carries no purchase.
			if(GlobalData._GData.MyInfo.RubyNum >= m_ruby_price) {
				GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
				GUI_System_popup.shared.dele_btn_click_yes = dele_buy_yes;
				GUI_System_popup.shared.PopupMsg = "클로버 " + m_clover_count + "개를 구매하시겠습니까?";
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO);
			} else {
				GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
				GUI_System_popup.shared.PopupMsg = "루비가 부족합니다.";
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
			}
		}
	}


	protected void dele_buy_yes() {
		if(GUI_System_clover_buy.shared != null) {
			// Passes 1 as the pay type and the row's ruby price as the pay value.
			GUI_System_clover_buy.shared.CloverBuyBntClick (m_clover_count, 1 ,m_ruby_price);
		}
	}
}
