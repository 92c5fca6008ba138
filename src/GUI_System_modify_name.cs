/*
 * Name-editing panel shown at start with the player's nickname. It hides by moving 3000 units
 * off-screen and can switch to the profile image panel. It sends the edited label text as the name
 * through TSGC_APIManager.setUserInfo.
 */
using UnityEngine;

public class GUI_System_modify_name : MonoBehaviour {

	public static GUI_System_modify_name shared = null;
	public UILabel NameOutput;

	void Awake () {
		shared = this;
	}

	void Start () {
		if(NameOutput != null) {
			NameOutput.text = GlobalData._GData.MyInfo.UserNickName;
		}
		ShowHide(true);
	}

	public void ShowHide(bool _is_show) {
		if(_is_show) {
			this.transform.localPosition = new Vector3(0f, 0f, -50f);
		}else {
			this.transform.localPosition = new Vector3(3000f, 3000f, -50f);
		}
	}

	void Btn_click_modify_profile_img() {
		ShowHide(false);
		if(GUI_System_profile.shared != null) {
			GUI_System_profile.shared.ShowHide(true);
		}
	}

	void Btn_click_modify_profile() {
		if(NameOutput != null) {
			TSGC_APIManager.setUserInfo(string.Empty, NameOutput.text, null);
		}
	}
}
