/*
 * Click handler for one default profile image: it records its image ID as the profile selection
 * and previews its texture as the main image.
 */
using UnityEngine;

public class GUI_Parts_default_img_item : MonoBehaviour {

	public string ItemImgID;

	void Btn_click_default_img() {
		// this ImgID set Image
		if(GUI_System_profile.shared != null) {
			GUI_System_profile.shared.SelectedImgID = ItemImgID;
		}

		UITexture tt = GetComponent<UITexture>();
		if(tt != null) {
			GUI_System_main_img.shared.SetTexture(tt.mainTexture);

		}
	}
}
