/*
 * Profile image panel. When shown, it backs up the main image so previews of default or album
 * picks can be undone. When hidden, it restores that backup unless PofileModified was called
 * since. Default images are saved by their selected ID, and album images as Base64 of the bytes
 * passed to setAlbum.
 */
using UnityEngine;
using System;
using RenbeTra.NetworkLib;

public class GUI_System_profile : MonoBehaviour {

	public const string IMG_TYPE_BASE = "1";
	public const string IMG_TYPE_ALBUM = "3";


	public static GUI_System_profile shared = null;
	public string SelectedImgID = string.Empty;
	protected byte[] AlbumImg;

	protected int m_menu_mode;
	protected bool m_is_modified;

	void Awake() {
		shared = this;
		// Hiding here calls RollBackTexture, so GUI_System_main_img.shared must already be set.
		ShowHide(false);
	}

	public void ShowHide(bool _is_show) {
		if(_is_show) {
			transform.localPosition = new Vector3(0f, 0f, -50f);
			m_menu_mode = 1; // 대문
			m_is_modified = false;
			GUI_System_main_img.shared.BackUpCurrentTexture();
		}
		else {
			transform.localPosition = new Vector3(3000f, 3000f, -50f);
			m_menu_mode = 0; // main_menu
			if(!m_is_modified) {
				GUI_System_main_img.shared.RollBackTexture();
			}
		}
	}

	void Btn_click_default_ImgeSelect() {
		// With no image picked yet, no request is sent.
		if(SelectedImgID != string.Empty) {
			TSGC_APIManager.setCommonProfileImage(IMG_TYPE_BASE, SelectedImgID, null);
		}
	}

	void Btn_click_select_album_img() {
		TSGC_APIManager.invokeGallery();
	}

	void Btn_click_set_album_img() {
		byte[] imgBuf = AlbumImg;

		// Encodes the bytes stored by the last setAlbum call.
		string image = System.Convert.ToBase64String (imgBuf);

		TSGC_APIManager.setGalleryProfileImage(image, null);
	}

	public void setAlbum(byte[] img) {
		AlbumImg = img;
		// LoadImage replaces the 4x4 placeholder size with the decoded image's size.
		Texture2D _tex = new Texture2D(4, 4);
		_tex.LoadImage(img);
		if(GUI_System_main_img.shared != null) {
			GUI_System_main_img.shared.SetTexture(_tex);
		}
	}

	public void PofileModified() {
		m_is_modified = true;
	}

	void Btn_back() {
		// Mode 0 leaves for the mode-select scene; mode 1, set while the panel is shown, returns
		// to the name panel.
		if(m_menu_mode == 0) {
			Application.LoadLevel("GameModeSelect");
		}
		else if(m_menu_mode == 1) {
			// Back to profile modify
			ShowHide(false);
			if(GUI_System_modify_name.shared != null) {
				GUI_System_modify_name.shared.ShowHide(true);
			}
		}
	}
}
