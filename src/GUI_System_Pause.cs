/*
 * Pause popup singleton. Showing it sets RunningManager's Pause flag and stops Unity time with
 * timeScale 0, and hiding it undoes both. The restart and main-menu buttons go through a yes/no
 * popup whose Yes delegate performs the action.
 */
using UnityEngine;

public class GUI_System_Pause : MonoBehaviour {
	public static GUI_System_Pause shared = null;
	
	void Awake() {
		shared = this;
	}
	
	void Start () {
		// Starting hidden also sets timeScale back to 1.
		Show_Hide_PausePopup(false);
	}
	
	public void Show_Hide_PausePopup(bool _is_show) {
		if(_is_show) {
			if(RunningManager.shared != null) {
				RunningManager.shared.Pause = true;
			}
			Time.timeScale = 0f;
		}
		else {
			if(RunningManager.shared != null) {
				RunningManager.shared.Pause = false;
			}
			Time.timeScale = 1f;
		}
		GUI_Util.Show_Hide_GUI(this.gameObject, _is_show);
	}
	
	void Btn_click_continue() {
		Show_Hide_PausePopup(false);
	}
	
	void Btn_click_restart() {
		if(GUI_System_popup.shared != null) {
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
			GUI_System_popup.shared.PopupMsg = "게임 플레이 중 발생했던 데이터가 사라지게 됩니다.";
			GUI_System_popup.shared.dele_btn_click_yes = dele_restart_yes;
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO);
		}
	}
	
	void Btn_click_mainMenu() {
		if(GUI_System_popup.shared != null) {
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
			GUI_System_popup.shared.PopupMsg = "게임 플레이 중 발생했던 데이터가 사라지게 됩니다.";
			GUI_System_popup.shared.dele_btn_click_yes = dele_main_menu_yes;
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO);
		}
	}

	protected void dele_restart_yes() {
		// Unpauses first so time runs again before the result screen is hidden and the game is
		// reset.
		Show_Hide_PausePopup(false);
		if(GUI_System_Result.shared != null) {
			GUI_System_Result.shared.ShowHide(false);
		}
		if(GamePlayManager.shared != null) {
			GamePlayManager.shared.Reset();
		}
	}

	protected void dele_restart_no() {
		// Do nothing
	}

	protected void dele_main_menu_yes() {
		Show_Hide_PausePopup(false);
		// Time is restored before the scene load, and OnDestroy also sets timeScale to 1 when this
		// object goes away.
		Application.LoadLevel("GameModeSelect");
	}

	void OnDestroy() {
		Time.timeScale = 1f;
	}
}
