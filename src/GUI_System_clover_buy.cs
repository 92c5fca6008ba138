/*
 * Builds the clover shop list from the inspector-set CloverProductData array, instantiating one
 * row prefab per product and stacking the rows vertically. When a row's purchase is confirmed, the
 * row calls back here and the request is sent through NeoInterface with the player's info.
 */
using UnityEngine;
using System.Collections.Generic;
using RenbeTra.NetworkLib;

/// <summary>
/// One shop entry: the clovers granted and their ruby cost.
/// </summary>
[System.Serializable]
public class CloverProduct{
	public int CloverCount;
	public int RubyPrice;
}

public class GUI_System_clover_buy : MonoBehaviour {

	public static GUI_System_clover_buy shared = null;
	protected Object m_parts_object;
	protected List<GUI_Parts_main_clover_buy> m_listCloverProduct = new List<GUI_Parts_main_clover_buy>();
	public CloverProduct[] CloverProductData;
    
	void Awake() {
		shared = this;
	}

	void Start () {
		m_parts_object = Resources.Load("GUI/Main/main_clover_buy");
		RefreshData();
	}

	public void RefreshData() {
		// Appends one row per entry to the existing list; nothing is cleared first.
		for (int i = 0; i < CloverProductData.Length; i++) {
			Add(CloverProductData[i].CloverCount, CloverProductData[i].RubyPrice);
		}
	}

	public void Add(int _clover_count, int _ruby_price) {
		if (m_parts_object == null) {
			Debug.LogError("m_user_ranking_item is null");
			return ;
		}
		GameObject temp = (GameObject)Instantiate(m_parts_object);
		if (temp != null) {
			temp.transform.parent = this.transform;
			temp.transform.localScale = new Vector3(1, 1, 1);
			// The first row sits at y = 220 and each later row sits 167 below the last listed row,
			// so the third row lands at -114. Only rows carrying the component join the list.
			if (m_listCloverProduct.Count == 0) {
				temp.transform.localPosition = new Vector3(0, 220, 0);
			}
			else {
				Vector3 _preVector = m_listCloverProduct[m_listCloverProduct.Count - 1].transform.localPosition;
				_preVector.y -= 167;
				temp.transform.localPosition = _preVector;
			}
			
			
			GUI_Parts_main_clover_buy component = temp.GetComponent<GUI_Parts_main_clover_buy>();
			
			if (component != null) {
				component.CloverCount = _clover_count;
				component.RubyPrice = _ruby_price;
				m_listCloverProduct.Add(component);
			}
		}
	}

	protected void ProcessCloverBuyReq(int BuyCloverNum, int PayType, int PayValue)
	{
		NeoInterface neo = NeoInterface.Instance;	
		// Count, pay type and pay value are cast to uint for the request.
		neo.GDMSCloverBuyReq(GlobalData._GData.MyInfo, (uint)BuyCloverNum, (uint)PayType, (uint)PayValue);
	}

	public void CloverBuyBntClick(int cloverCount, int payType, int payValue) {
		ProcessCloverBuyReq(cloverCount, payType, payValue);
	}
}
