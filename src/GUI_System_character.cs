using UnityEngine;
using System;
using System.Collections.Generic;
using RenbeTra.NetworkLib;

/// <summary>
/// Store Data - character (스토어 -  캐릭터 데이터)
/// </summary>
[Serializable]
public class Store_Data_Character : Store_Data {
	public enCHAR_CATEGORY	CharacterSelect;	// select character (캐릭터 선택)
	public enCHAR_ITEM_STATE	CharacterItemState;	// character state (캐릭터 상태)
	public bool 			IsBought;			// is bought (구매 했는지 여부)
	public int 				CharacterCode;		// character code (캐릭터 코드)

    public void Save()
    {
        // All characters save under the same fixed keys, so each Save overwrites the values from
        // the previous one.
        PlayerPrefs.SetInt("CharacterSelect", (int)CharacterSelect);
        PlayerPrefs.SetInt("CharacterItemState", (int)CharacterItemState);

        if (IsBought == true)
            PlayerPrefs.SetInt("IsBought", 1);
        else
            PlayerPrefs.SetInt("IsBought", 0);
    }
    /// <summary>
    /// Load reads only the selection and state; IsBought is not read back and is written out again
    /// from its current value.
    /// </summary>
    public void Load()
    {
        CharacterSelect = (enCHAR_CATEGORY)PlayerPrefs.GetInt("CharacterSelect");
        CharacterItemState = (enCHAR_ITEM_STATE)PlayerPrefs.GetInt("CharacterItemState");

        PlayerPrefs.SetInt("CharacterSelect", (int)CharacterSelect);
        PlayerPrefs.SetInt("CharacterItemState", (int)CharacterItemState);

        if (IsBought == true)
            PlayerPrefs.SetInt("IsBought", 1);
        else
            PlayerPrefs.SetInt("IsBought", 0);
    }
}

/// <summary>
/// GUI -  character	(캐릭터 사용 설정)
/// </summary>
public class GUI_System_character: MonoBehaviour {
	public Store_Data_Character[] CharacterData;
	public static GUI_System_character shared = null;	

	protected List<GUI_Parts_character_item> list_Parts_character_item = new List<GUI_Parts_character_item>();
	
	/// <summary>
	/// 캐릭터 데이터 값 설정
	/// </summary>
	protected void SetItemField() {
		if(CharacterData == null) {
            Debug.LogError("Data is needed!!");
            return;
		}
		if(CharacterData.Length == 0) {
            Debug.LogError("Data is needed!");
            return;
		}
        // 캐릭터 아이템 프리팹 개체 로드
        UnityEngine.Object pref_store_character = (UnityEngine.Object)Resources.Load("GUI/store/store_character");
		if(pref_store_character == null) {
			Debug.LogError("GUI/store/store_item_upgrade is not exist");
			return;
		}
        // 캐릭터 데이타 갯수 만큼 듀프
		enCHAR_CATEGORY charID = Util.charServerID_to_charCategory((int)(GlobalData._GData.MyInfo.SelectCharID));
		// Rows are stacked downward 167 units apart from y = 250, e.g. the third row (i = 2) sits
		// at y = -84.
		for(int i = 0; i < CharacterData.Length; i++) {
			GameObject go = (GameObject)Instantiate(pref_store_character);
			go.transform.parent = this.transform;
			go.transform.localScale		= new Vector3(1f, 1f, 1f);
			go.transform.localPosition	= new Vector3(0f, 250f - (i * 167), 0f);
			// parts purchage item (구매 부품)
			GUI_Parts_character_item parts_item = go.GetComponent<GUI_Parts_character_item>();
			if(parts_item == null) {
                Debug.LogWarning("parts is not belong to this game object");
			} else {
                list_Parts_character_item.Add(parts_item);
                parts_item.Character = CharacterData[i].CharacterSelect;
				// The currently selected character wins over owned; any other character counts as
				// owned when its code is a key in CharList.
				if(charID == CharacterData[i].CharacterSelect) {
					parts_item.CharacterState = enCHAR_ITEM_STATE.USING;
                } else if (CharacterBuyCheck(CharacterData[i].CharacterCode) == true) {
                    parts_item.CharacterState = enCHAR_ITEM_STATE.READY;
				} else {
					parts_item.CharacterState = enCHAR_ITEM_STATE.NONE;
				}
				parts_item.CharacterGemPrice	= CharacterData[i].ItemGemPrice;
				parts_item.CharacterRubyPrice	= CharacterData[i].ItemRubyPrice;
				parts_item.CharacterName		= CharacterData[i].ItemName;
				parts_item.CharacterDetail		= CharacterData[i].ItemDetail;
			}
		}
	}

    /// <summary>	
    /// 구매 리스트에 캐릭터 코드가 있는지 찾아 상태값을 리턴
	/// </summary>
	public bool CharacterBuyCheck(int CharacterCode) {
		// Linear scan of the owned character keys; CharacterCode has to equal the server character
		// ID for a match.
		foreach(uint key in GlobalData._GData.CharList.Keys) {
			if(CharacterCode == (int)key) return true;
		}
		return false;
	}
	
	/// <summary>
	/// 선택시 ready, using 버젼으로 바꿔준다
	/// </summary>
	public void RefreshReadyUsingButton(GUI_Parts_character_item _parts_character_item) {
		// Demotes every other USING row to READY so only the chosen row stays USING; the chosen
		// row's own state is set elsewhere.
		foreach(GUI_Parts_character_item part in list_Parts_character_item) {
			if (part != _parts_character_item && part.CharacterState == enCHAR_ITEM_STATE.USING) {
				part.CharacterState = enCHAR_ITEM_STATE.READY;
			}
		}
	}

	/// <summary>
	/// process char buy req (캐릭터 구매 요청 프로세스)
	/// </summary>
	protected void ProcessCharBuyReq(int BuyCharID, int PayType, int PayValue) {
		NeoInterface inst = NeoInterface.Instance;
		inst.GDMSCharBuyReq(GlobalData._GData.MyInfo, (uint)BuyCharID, (uint)PayType, (uint)PayValue);
	}

	/// <summary>
	/// select character all data (선택된 모든 캐릭터 데이터)
	/// </summary>
	public void SelectCharacterData(int CharID, int PayType, int PayValue) {
		ProcessCharBuyReq(CharID, PayType, PayValue);
	}
	
	/// <summary>
	/// 캐릭터 선택 요청 프로세스
	/// </summary>
	protected void ProcessCharSelectReq(uint uiSelectCharID) {
		NeoInterface inst = NeoInterface.Instance;
		inst.GDMSCharSelectReq(GlobalData._GData.MyInfo, (uint)uiSelectCharID);
	}

	/// <summary>
	/// 선택된 캐릭터 스킬 설정
	/// </summary>
	public void UseCharacterData(int charID) {
		// The skill upgrade panel switches to the new character right away, without waiting for
		// the server's select reply.
		ProcessCharSelectReq((uint)charID);
		if(GUI_System_upgrade.shared != null) {
			GUI_System_upgrade.shared.ShowChgStatusSelectCharSkillUpgrade((uint)charID);
		}
	}
	
	/// <summary>
	/// 보유하고 있는 캐릭터 리스트 보여주기, 현재 선택된 캐릭터 보여주기, 
	/// </summary>
	public void ShowChgStatusHaveCharList () {
		// display character list (캐릭터 리스트 보여주기)
		foreach(uint key in GlobalData._GData.CharList.Keys) {
			CharInfo item = GlobalData._GData.CharList[key];
			int charID = (int)item.CharID;
			// GetCharacterData returns null for a character with no store row, and the state
			// setter then throws.
			SetBuyCharacterStatus(GetCharacterData(charID));//캐릭터 상태 적용 구매 처리
		}
		
		// display selected character (선택한 캐릭터 보여주기)
		int selCharID = (int)GlobalData._GData.MyInfo.SelectCharID;
		SetSelCharacterStatus(GetCharacterData(selCharID));  //캐릭터 상태 적용 선택처리
				  
		// GUI_Money_Display.shared and GUI_System_popup.shared must exist here; neither one is
		// null-checked.
		GUI_Money_Display.shared.SetGemRubyMoney((int)GlobalData._GData.MyInfo.GemNum, (int)GlobalData._GData.MyInfo.RubyNum);

        // Runs the pending yes callback before the popup is cleared, so the follow-up message
        // shows after the server result.
        if (GUI_System_popup.shared.dele_btn_click_yes != null)
        {
            GUI_System_popup.shared.dele_btn_click_yes();
        }
		GUI_System_popup.shared.ClearPopup();
	}

	public void SetBuyCharacterStatus(GUI_Parts_character_item item)
	{ 
		item.CharacterState = enCHAR_ITEM_STATE.READY;
	}
		
	public void SetSelCharacterStatus(GUI_Parts_character_item item)
	{	
		item.CharacterState = enCHAR_ITEM_STATE.USING;
	}
	
	public GUI_Parts_character_item GetCharacterData(int charID)
	{
		// The server ID is turned into a category because rows are matched by category, not by
		// code.
		enCHAR_CATEGORY state = Util.charServerID_to_charCategory(charID);
		foreach(GUI_Parts_character_item part in list_Parts_character_item)
		{
			if (part.Character == state)
				return part;
		}
		return null;	
	}
	//-------------------

    void Awake()
    {
		shared = this;
	}
	
	// Use this for initialization
	void Start () {
        // Rows are built in Start so every Awake has already set its shared instance before
        // layout.
        SetItemField();
	}
	
	// Update is called once per frame
	void Update () {	
		
	}
}
