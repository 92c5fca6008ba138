/*
 * Button handler that opens the pause popup, which also freezes game time.
 */
using UnityEngine;

public class GUI_Btn_Pause : MonoBehaviour {

	void Btn_pause() {
		if(GUI_System_Pause.shared != null) {
			GUI_System_Pause.shared.Show_Hide_PausePopup(true);
		}
	}
}
