/*
 * Grid of selectable default profile images. Awake loads the item prefab and asks TSGC_APIManager
 * for the common image list. LoadDefaultTexture then instantiates one item per URL, tags it with
 * its image ID and lays all items out three per row.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUI_System_load_default_img : MonoBehaviour {

	public static GUI_System_load_default_img shared = null;

	protected Object m_pref;
	protected List<UITexture> m_list_texture = new List<UITexture>();

	void Awake() {
		shared = this;
		m_pref = Resources.Load("GUI/Profile/item_profile");
		if(m_pref == null) {
			Debug.LogWarning("GUI/Profile/item_profile is null");
		}
		TSGC_APIManager.getCommonImageList(null);
	}

	void setTexturePosition() {
		for(int i = 0; i < m_list_texture.Count; i++) {
			// x is the row and y the column: index 4 gives row 1, column 1, which is position (0,
			// 45).
			int x = Mathf.FloorToInt(i/3);
			int y = (i % 3);
			m_list_texture[i].transform.localPosition = new Vector3((y*150) -150, 195 - (x * 150), 0);
		}
	}

	public void LoadDefaultTexture(string[] _imgUrl, string[] _imgId) {
		// Load New
		for(int i = 0; i < _imgUrl.Length; i++) {
			GameObject _obj = (GameObject) Instantiate(m_pref);
			if(_obj != null) {
				UITexture _tex = _obj.GetComponent<UITexture>();
				if(_tex != null) {
					_tex.mainTexture = Util.loadImage(_imgUrl[i]);
				}
				GUI_Parts_default_img_item _item = _obj.GetComponent<GUI_Parts_default_img_item>();
				if(_item != null) {
					_item.ItemImgID = _imgId[i];
				}
				m_list_texture.Add(_tex);
				_obj.transform.parent = this.transform;
				_obj.transform.localScale = new Vector3(132f, 132f, 0f);
			}
		}
		setTexturePosition();
	}
}
