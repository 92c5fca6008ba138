using UnityEngine;
using System;
using System.Collections.Generic;
using RenbeTra.NetworkLib;

/// <summary>
/// Store Data - ruby (스토어 - 루비 데이터)
/// </summary>
[Serializable]
public class Store_Data_Ruby : Store_Data {
	public enRUBY_TYPE	RubyIcon;	// ruby icon (루비 아이콘)
	public int			RubyCount; 	// ruby count (루비 갯수)
	public int			RubyPrice; 	// ruby price (루비 가격)
	/// <summary>
	/// A string product ID for the in-app purchase, unlike the integer codes used by characters and
	/// items.
	/// </summary>
	public string		ItemCode; 	// productID (루비 상품 코드)
}

/// <summary>
/// GUI -  ruby	(판매 : 상점 - 루비)
/// </summary>
public class GUI_System_ruby: MonoBehaviour {
	public Store_Data_Ruby[] RubyData;
	public static GUI_System_ruby shared = null;	

	protected List<GUI_Parts_ruby_item> list_parts_ruby = new List<GUI_Parts_ruby_item>();
	
	/// <summary>
	/// 리소스 로드후 파츠 설정
	/// </summary>
	protected void SetItemField() {
		if(RubyData == null) {
            Debug.LogError("Data is needed!!");
            return;
		}
		if(RubyData.Length == 0) {
            Debug.LogError("Data is needed!");
            return;
		}

        UnityEngine.Object pref_store_ruby = (UnityEngine.Object)Resources.Load("GUI/store/store_ruby");
		if(pref_store_ruby == null) {
			Debug.LogError("GUI/store/store_item_upgrade is not exist");
			return;
		}
		
		for(int i = 0; i < RubyData.Length; i++) {
			// 루비 구매 듀프생성 및 데이터 적용
			GameObject go = (GameObject)Instantiate(pref_store_ruby);
			go.transform.parent = this.transform;
			go.transform.localScale		= new Vector3(1f, 1f, 1f);
			go.transform.localPosition	= new Vector3(0f, 250f - (i * 167), 0f);
			GUI_Parts_ruby_item parts_item = go.GetComponent<GUI_Parts_ruby_item>();
			if(parts_item == null) {
                Debug.LogWarning("parts is not belong to this game object");
			} else {
				parts_item.RubyIcon			= RubyData[i].RubyIcon;
				parts_item.RubyProductName	= RubyData[i].ItemName;
				parts_item.RubyPrice		= RubyData[i].RubyPrice; // price (루비 가격)
				parts_item.RubyCount		= RubyData[i].RubyCount; // count rubby	(루비 개수)
				parts_item.RubyCode			= RubyData[i].ItemCode;
				
				list_parts_ruby.Add(parts_item);
			}
		}
	}
	
	//-------- Buy process (구매 프로세스) -------
	public void ProcessRubyBuyReq(IAPInfo cIAPInfo) {
		NeoInterface inst = NeoInterface.Instance;
		inst.GDMSRubyBuyReq(GlobalData._GData.MyInfo, cIAPInfo);
	}

	/// <summary>
	/// set buy ruby (구매 루비 설정)
	/// </summary>
	public void SetRubyBuyData(string itemCode) {
		ProcessRubyBuyReq(GetRubyData(itemCode));
	}
	
	/// <summary>
	/// get ruby buy data (구매할 루비 정보 취득)
	/// </summary>
	public IAPInfo GetRubyData(string itemCode) {
		IAPInfo info = new IAPInfo();
		// When nothing matches, the IAPInfo comes back empty; if codes repeat, the last matching
		// row wins.
		foreach(GUI_Parts_ruby_item part in list_parts_ruby) {
			if(part.RubyCode.Equals(itemCode)) {
				info.AID 	= "YOUR_APP_ID"; // app id (앱 아이디)
				info.PID 	= part.RubyCode;
				// Price and count are cast to uint, so a negative configured value wraps to a very
				// large number.
				info.Charge = (uint)part.RubyPrice;
				info.ItemNum= (uint)part.RubyCount;
			}
		}
		
		return info;
	}
	//-------------------

    void Awake()
    {
		shared = this;
	}
	
	// Use this for initialization
	void Start () {
        SetItemField();
	}
	
	// Update is called once per frame
	void Update () {	
		
	}
}
