using UnityEngine;

/// <summary>
/// Store Data (스토어 - 공통 데이터)
/// </summary>
public class Store_Data {
	/// <summary>
	/// Fields shared by every store entry; the subclasses add the type-specific codes and state.
	/// </summary>
	public string	ItemName;		// item name (아이템 이름)
	public string	ItemDetail;		// item detail (아이템 설명)
	public int		ItemGemPrice;	// gem price (보석 가격)
	public int		ItemRubyPrice;	// ruby price (루비 가격)
	public bool		IsShow;			// is show (표시 여부)
}
