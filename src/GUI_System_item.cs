using UnityEngine;
using System;
using System.Collections.Generic;
using RenbeTra.NetworkLib;

/// <summary>
/// Store Data - Item (스토어 - 아이템 데이터)
/// </summary>
[Serializable]
public class Store_Data_Item : Store_Data {
	public enUSABLE_ITEM_TYPE	ItemType; // item type (아이템 타입)
	public int					ItemCode; // item code (아이템 코드)
}


/// <summary>
/// GUI - item	(급속 충전 관리 (별): 상점 - 아이템)
/// </summary>
public class GUI_System_item: MonoBehaviour {
	public Store_Data_Item[] ItemData; // 각각의 상품에대한 정보 ( 파츠 설정 )
	public static GUI_System_item shared = null;	

	protected List<GUI_Parts_item_item> list_Parts_item = new List<GUI_Parts_item_item>();
	
    void Awake() {
		shared = this;
	}
	
	// Use this for initialization
	void Start () {
        SetItemField();
	}
	
	/// <summary>
	/// 데이터 설정
	/// </summary>
	protected void SetItemField() {
		if(ItemData == null) {
            Debug.LogError("Data is needed!!");
            return;
		}
		if(ItemData.Length == 0) {
            Debug.LogError("Data is needed!");
            return;
		}
        // 아이템 파츠 프리팹 개체 로드
        UnityEngine.Object pref_store_item = (UnityEngine.Object)Resources.Load("GUI/store/store_item");
		if(pref_store_item == null) {
			Debug.LogError("GUI/store/store_item_upgrade is not exist");
			return;
		}
		// 아이템 갯수 만큼 듀프생성 및 세팅
		for(int i = 0; i < ItemData.Length; i++) {
			GameObject go = (GameObject)Instantiate(pref_store_item);
			go.transform.parent = this.transform;
			go.transform.localScale		= new Vector3(1f, 1f, 1f);
			// Same layout as the other store lists: 167 units per row, starting at y = 250.
			go.transform.localPosition	= new Vector3(0f, 250f - (i * 167), 0f);
			// parts - purchase item
			GUI_Parts_item_item parts_item = go.GetComponent<GUI_Parts_item_item>();
			if(parts_item == null) {
                Debug.LogWarning("parts is not belong to this game object");
			} else {
				parts_item.UsableItemType	= ItemData[i].ItemType;			
				parts_item.ItemName			= ItemData[i].ItemName;
				parts_item.ItemGemPrice		= ItemData[i].ItemGemPrice;
				parts_item.ItemRubyPrice	= ItemData[i].ItemRubyPrice;
				parts_item.ItemCode			= ItemData[i].ItemCode;
				// RefreshCount runs after ItemCode is set, since the count shown depends on the
				// item code.
				parts_item.RefreshCount();
				list_Parts_item.Add(parts_item);
			}
		}  
	}
	
	/// <summary>
	/// process item buy req (아이템 구매 요청 프로세스)
	/// </summary>
	protected void ProcessItemBuyReq(int BuyItemID, int BuyItemValue, int PayType, int PayValue) {
		NeoInterface inst = NeoInterface.Instance;
		inst.GDMSItemBuyReq(GlobalData._GData.MyInfo, (uint)BuyItemID, (uint)BuyItemValue, (uint)PayType, (uint)PayValue);
	}

	/// <summary>
	/// set buy item data (구매 하려는 아이템 데이터 설정)
	/// </summary>
	public void SetBuyItemData(int BuyItemID, int BuyItemValue, int PayType, int PayValue) {
		ProcessItemBuyReq(BuyItemID, BuyItemValue, PayType, PayValue);
	}
	
	/// <summary>
	/// process item use req (아이템 사용 요청 프로세스)
	/// </summary>
	protected void ProcessItemBuyReq(int UseItemID, int UseItemValue) {
		NeoInterface inst = NeoInterface.Instance;
		inst.GDMSItemUseReq(GlobalData._GData.MyInfo, (uint)UseItemID, (uint)UseItemValue);
	}
	
	/// <summary>
	/// 사용량 값을 다시 갱신해줌
	/// </summary>
	public void ShowChgStatusBuyItem() {
        // The yes callback runs before the popup is cleared, and then every row's owned count is
        // refreshed from the server result.
        if (GUI_System_popup.shared.dele_btn_click_yes != null)
		{
            GUI_System_popup.shared.dele_btn_click_yes();
		}
		GUI_System_popup.shared.ClearPopup();
		
		for(int i = 0; i < list_Parts_item.Count; i++) {
			list_Parts_item[i].RefreshCount();
		}
	}
	
	/// <summary>
	/// 보유하고 있는 아이템 리스트 보여주기
	/// </summary>
	public void ShowChgStatusHaveItemList () {
		// display item list (아이템 리스트 보여주기)
		foreach(uint key in GlobalData._GData.ItemList.Keys) {
			ItemInfo item = GlobalData._GData.ItemList[key];
			int itemID	= (int)item.ItemID;
			int nCnt	= (int)item.ItemValue;
		}
	}
	
	// Update is called once per frame
	void Update () {	
		
	}
}
