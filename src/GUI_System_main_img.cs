/*
 * Shows the player's profile image, loading it from the stored URL at start. It can back up and
 * restore the shown texture for previews. SetTexture also copies a new texture into the player's
 * own entry in the rank list.
 */
using UnityEngine;

public class GUI_System_main_img : MonoBehaviour {

	public static GUI_System_main_img shared = null;

	protected UITexture m_texutre;
	protected Texture m_backup_tex;
	
	void Awake() {
		shared = this;
	}

	void Start () {
		try {
			m_texutre = GetComponent<UITexture>();
			if(m_texutre != null && GlobalData._GData != null) {
				m_texutre.mainTexture = Util.loadImage(GlobalData._GData.MyInfo.UserImageURL);
			}
		}catch {
			Debug.Log("Error to set Main image!");
		}
	}

	public void BackUpCurrentTexture() {
		if(m_texutre != null) {
			m_backup_tex = m_texutre.mainTexture;
		}
	}

	public void RollBackTexture() {
		if(m_texutre != null) {
			m_texutre.mainTexture = m_backup_tex;
		}
	}

	public void SetTexture(Texture _tex) {
		if(m_texutre != null) {
			m_texutre.mainTexture = _tex;
		}
		if(GlobalData._GData != null) {
			// Only the first entry marked as the player's own ('Y') is updated.
			foreach(RenbeTra.NetworkLib.BuddyInfo info in GlobalData._GData.RankList) {
				if(info.FriendIsMine == "Y") {
					info.FriendProfileImage = _tex;
					break;
				}
			}
		}
	}
}
