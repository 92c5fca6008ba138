/*
 * Builds and refreshes the store's upgrade list. Awake publishes the instance through the static
 * shared field. Start then calls SetItemField, which creates one row prefab per shown UpgradeData
 * entry, stacks the rows vertically, and fills each row's level and gem and ruby prices from the
 * selected character's skill levels. Upgrade requests go out through UpgradeDataRes.
 * ShowChgStatusSelectCharSkillUpgrade reloads the levels for a character, reprices the existing
 * rows through FindUpgrade and ShowChgUpgradeUI, and updates the money display and the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUI_System_upgrade : MonoBehaviour {

    /// <summary>
    /// Entries are set in the inspector. An entry's array index, not its ItemType, decides which
    /// skill level it receives: 0 Sprinter, 1 Taichi, 2 Ginseng, 3 Strike, 4 Taoist.
    /// </summary>
    public Store_Data_Upgrade[] UpgradeData;

    /// <summary>
    /// Holds one row component per shown entry, in UpgradeData order. FindUpgrade searches this
    /// list and DelAll_ItemField empties it.
    /// </summary>
    protected List<GUI_Parts_upgrade_item> list_Parts_Upgrade_Item = new List<GUI_Parts_upgrade_item>();

    /// <summary>
    /// Assigned in Awake, so a later instance replaces an earlier one here.
    /// </summary>
    public static GUI_System_upgrade shared = null;

    void Awake()
    {
        shared = this;
    }

	// Use this for initialization
	void Start () {
        SetItemField();
	}

    /// <summary>
    /// 아이템 객체를 전부 지운다.
    /// </summary>
    public void DelAll_ItemField()
    {
        // DestroyImmediate removes each row within this call, before the list is cleared.
        foreach (GUI_Parts_upgrade_item i in list_Parts_Upgrade_Item)
        {
            DestroyImmediate(i.gameObject);
        }
        list_Parts_Upgrade_Item.Clear();
    }

    public void DeleteFindIcon(enITEM_ICON_TYPE item_type)
    {
        // Destroys only the first row whose icon matches, then stops.
        foreach (GUI_Parts_upgrade_item i in list_Parts_Upgrade_Item)
        {
            if (i.ItemIcon == item_type)
            {
                DestroyImmediate(i.gameObject);
                break;
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first row with a matching icon, or null when none matches.
    /// </summary>
    public GUI_Parts_upgrade_item FindUpgrade(enITEM_ICON_TYPE item_type)
    {
        foreach (GUI_Parts_upgrade_item i in list_Parts_Upgrade_Item)
        {
            if (i.ItemIcon == item_type)
            {
                return i;
            }
        }

        return null;
    }

    public void SetItemField()
    {
        // A missing array and an empty array both stop setup before any row is created.
        if (UpgradeData == null)
        {
            Debug.LogError("Data is needed!!");
            return;
        }

        if (UpgradeData.Length == 0)
        {
            Debug.LogError("Data is needed!");
            return;
        }

        // The row prefab is loaded from a Resources path. If it is absent, no rows are built.
        Object pref = Resources.Load("GUI/store/store_item_upgrade");

        if (pref == null)
        {
            Debug.LogError("GUI/store/store_item_upgrade is not exist");

            return;
        }

        // Counts only shown entries, so hidden entries leave no gap in the column.
        int pos_y_count = 0;

        for (int i = 0; i < UpgradeData.Length; i++)
        {
            if (UpgradeData[i].IsShow)
            {
                // 1. 디자인 등록
                // 리소스에서 pref 를 생성
                GameObject go_item = (GameObject)Instantiate(pref);
                go_item.transform.parent = this.transform;
                go_item.transform.localScale = new Vector3(1f, 1f, 1f);
                // Rows stack downward 167 units apart, starting at y = 250. For example, the third
                // shown row sits at 250 − 2·167 = −84.
                go_item.transform.localPosition = new Vector3(0, 250 - (pos_y_count * 167), 0);

                GUI_Parts_upgrade_item item_parts = go_item.GetComponent<GUI_Parts_upgrade_item>();

                if (item_parts == null)
                {
                    Debug.LogWarning("parts is not belong to this game object");
                }

                list_Parts_Upgrade_Item.Add(item_parts);

                // The level comes from the selected character only when the global data and that
                // character's entry both exist. Otherwise a warning is logged and the inspector
                // level is kept.
                if (GlobalData._GData != null)
                {
                    if (GlobalData._GData.CharList.ContainsKey(GlobalData._GData.MyInfo.SelectCharID))
                    {
                        // Indices past 4 match no branch, so those entries keep their inspector
                        // level.
                        if (i == 0)
                        {
                            UpgradeData[i].ItemLevel = GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].SprinterLevel;
                        }
                        else if (i == 1)
                        {
                            UpgradeData[i].ItemLevel = GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].TaichiLevel;
                        }
                        else if (i == 2)
                        {
                            UpgradeData[i].ItemLevel = GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].GinsengLevel;
                        }
                        else if (i == 3)
                        {
                            UpgradeData[i].ItemLevel = GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].StrikeLevel;
                        }
                        else if (i == 4)
                        {
                            UpgradeData[i].ItemLevel = GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].TaoistLevel;
                        }
                    }
                    else
                    {
                        Debug.LogWarning(GlobalData._GData.MyInfo.SelectCharID + " is not contained!!");
                    }
                }
                else
                {
                    Debug.LogWarning("GloblaData._GData is null!!");
                }

                item_parts.ItemIcon = UpgradeData[i].ItemType;

                // 젬 가격이 존재하지 않는 경우
                if (UpgradeData[i].ItemGemPrice_upgrade.Length > 0)
                {
                    // 정의된 레벨까지 있는 경우
                    if (UpgradeData[i].ItemGemPrice_upgrade.Length > UpgradeData[i].ItemLevel)
                    {
                        // Price arrays are indexed by level and clamp to the last entry. For
                        // example, prices {10, 20, 30} give 20 at level 1 and 30 at level 5. An
                        // empty array gives a price of 0.
                        item_parts.ItemPriceGem = UpgradeData[i].ItemGemPrice_upgrade[UpgradeData[i].ItemLevel];
                    }
                    // 정의된 레벨 너머의 경우
                    else
                    {
                        item_parts.ItemPriceGem = UpgradeData[i].ItemGemPrice_upgrade[UpgradeData[i].ItemGemPrice_upgrade.Length - 1];
                    }
                }
                else
                {
                    item_parts.ItemPriceGem = 0;
                }

                // 루비 가격이 존재하지 않는 경우
                if (UpgradeData[i].ItemRubyPrice_upgrade.Length > 0)
                {
                    // 정의된 레벨까지 있는 경우
                    if (UpgradeData[i].ItemRubyPrice_upgrade.Length > UpgradeData[i].ItemLevel)
                    {
                        item_parts.ItemPriceRuby = UpgradeData[i].ItemRubyPrice_upgrade[UpgradeData[i].ItemLevel];
                    }
                    // 정의된 레벨 너머의 경우
                    else
                    {
                        item_parts.ItemPriceRuby = UpgradeData[i].ItemRubyPrice_upgrade[UpgradeData[i].ItemRubyPrice_upgrade.Length - 1];
                    }
                }
                else
                {
                    item_parts.ItemPriceRuby = 0;
                }

                item_parts.ItemName = UpgradeData[i].ItemName;
                item_parts.UpgradeLevel = UpgradeData[i].ItemLevel;

                pos_y_count++;
            }
        }
    }

    /// <summary>
    /// Sends the upgrade request for the current player through the network interface. The int
    /// arguments are narrowed by casts to uint and ushort.
    /// </summary>
    protected void ProcessSkillUpgradeReq(int CharID, int SkillClass, int UpgradeLevel, int PayType, int PayValue)
    {

        RenbeTra.NetworkLib.NeoInterface neo = RenbeTra.NetworkLib.NeoInterface.Instance;
        neo.GDMSSkillUpgradeReq(GlobalData._GData.MyInfo, (uint)CharID, (ushort)SkillClass, (ushort)UpgradeLevel, (uint)PayType, (uint)PayValue);
    }

    /// <summary>
    /// Only forwards its arguments to ProcessSkillUpgradeReq, which sends the request.
    /// </summary>
    public void UpgradeDataRes(int CharID, int SkillClass, int UpgradeLevel, int PayType, int PayValue)
    {
        ProcessSkillUpgradeReq(CharID, SkillClass, UpgradeLevel, PayType, PayValue);
    }

    /// <summary>
    /// Does nothing for an unknown character ID. Otherwise it copies that character's five levels
    /// into the entries, reprices the rows and updates the gem and ruby display. It then runs any
    /// pending popup confirm callback and clears the popup.
    /// </summary>
    public void ShowChgStatusSelectCharSkillUpgrade(uint uiCharID)
    {
        if (GlobalData._GData.CharList.ContainsKey(uiCharID))
        {
            // Same slot order as SetItemField (Sprinter, Taichi, Ginseng, Strike, Taoist); levels
            // map by index i.
            int[] ListLevel = { GlobalData._GData.CharList[uiCharID].SprinterLevel,
                                GlobalData._GData.CharList[uiCharID].TaichiLevel,
                                GlobalData._GData.CharList[uiCharID].GinsengLevel,
                                GlobalData._GData.CharList[uiCharID].StrikeLevel, 
                                GlobalData._GData.CharList[uiCharID].TaoistLevel };

            for (int i = 0; i < UpgradeData.Length; i++)
            {

                UpgradeData[i].ItemLevel = ListLevel[i];
                // Rows are looked up by ItemType. An entry that never got a row, because IsShow
                // was false, normally gets its level updated but nothing is repainted.
                ShowChgUpgradeUI(FindUpgrade(UpgradeData[i].ItemType), i);
            }

            GUI_Money_Display.shared.SetGemRubyMoney((int)GlobalData._GData.MyInfo.GemNum, (int)GlobalData._GData.MyInfo.RubyNum);
            if (GUI_System_popup.shared.dele_btn_click_yes != null)
            {
                GUI_System_popup.shared.dele_btn_click_yes();
            }

            GUI_System_popup.shared.ClearPopup();
        }
    }

    /// <summary>
    /// Uses the same level-to-price rule as SetItemField, except that an empty price array leaves
    /// the row's current price as it is instead of setting it to 0.
    /// </summary>
    public void ShowChgUpgradeUI(GUI_Parts_upgrade_item item, int num)
    {
        if (item == null)
            return;

        // 젬 가격이 존재하지 않는 경우
        if (UpgradeData[num].ItemGemPrice_upgrade.Length > 0)
        {
            // 정의된 레벨까지 있는 경우
            if (UpgradeData[num].ItemGemPrice_upgrade.Length > UpgradeData[num].ItemLevel)
            {
                item.ItemPriceGem = UpgradeData[num].ItemGemPrice_upgrade[UpgradeData[num].ItemLevel];
            }
            // 정의된 레벨 너머의 경우
            else
            {
                item.ItemPriceGem = UpgradeData[num].ItemGemPrice_upgrade[UpgradeData[num].ItemGemPrice_upgrade.Length - 1];
            }
        }

        // 루비 가격이 존재하지 않는 경우
        if (UpgradeData[num].ItemRubyPrice_upgrade.Length > 0)
        {
            // 정의된 레벨까지 있는 경우
            if (UpgradeData[num].ItemRubyPrice_upgrade.Length > UpgradeData[num].ItemLevel)
            {
                item.ItemPriceRuby = UpgradeData[num].ItemRubyPrice_upgrade[UpgradeData[num].ItemLevel];
            }
            // 정의된 레벨 너머의 경우
            else
            {
                item.ItemPriceRuby = UpgradeData[num].ItemRubyPrice_upgrade[UpgradeData[num].ItemRubyPrice_upgrade.Length - 1];
            }
        }


        item.UpgradeLevel = UpgradeData[num].ItemLevel;
    }
}
