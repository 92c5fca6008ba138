using UnityEngine;
using System;

/// <summary>
/// Store Data - upgrade (스토어 - 업그레이드 데이터)
/// </summary>
[Serializable]
public class Store_Data_Upgrade : Store_Data {
	public enITEM_ICON_TYPE	ItemType;				// 기술 종류
	/// <summary>
	/// Prices are indexed per upgrade level; entries here are not read by the upgrade item itself.
	/// </summary>
	public int[] ItemGemPrice_upgrade;		// item 가격 which have 4kinds of level
	public int[] ItemRubyPrice_upgrade;		// item 루비 가격 which have 4kinds of level
	public int ItemLevel;				// item 레벨 level
}
