/*
 * Scrollable friend ranking list built from GlobalData's RankList. Start creates rows for ranks 1
 * to 6, or fewer if the list is shorter. Each frame update_list_position moves one row from one
 * end to the other when the panel's clip area is scrolled, refilling it with the neighbouring
 * rank's data. After every move m_listUser is re-sorted top to bottom, so index 0 is the topmost
 * row. The class also builds clover gift requests and updates a row's gift time when told a gift
 * was sent.
 */
using UnityEngine;
using System.Collections.Generic;
using RenbeTra.NetworkLib;

public class GUI_System_user_ranking : MonoBehaviour {
	
	public static GUI_System_user_ranking shared = null;
	protected Object m_user_ranking_item;
	protected UIPanel m_panel;
	protected List<GUI_Parts_main_user_item> m_listUser = new List<GUI_Parts_main_user_item>();

	void Awake() {
		shared = this;
		m_panel = GetComponent<UIPanel>();
		if(m_panel == null)
		{
			Debug.LogWarning("Panel is null!!");
		}
	}
	
	void Start () {
		m_user_ranking_item = Resources.Load("GUI/Main/main_user_item");
		
		for (int i = Mathf.Clamp(GlobalData._GData.RankList.Count, 0, 6), j = 0; i != 0; i--, j++) {
				Add((BuddyInfo)GlobalData._GData.RankList[j], j+1);
		}
	}
	
	protected void update_list_position() {

		const int index_first = 0;
		int index_last = Mathf.Clamp((m_listUser.Count - 1), 0, m_listUser.Count);

		if(m_listUser.Count <= 0) {
			return ;
		}

		if(m_panel == null) {
			return ;
		}

		// clipRange holds the clip centre in y and its height in w, so y - w/2 is the bottom edge.
		// Once the lowest row rises above it, the topmost row moves 167 below it. Example: centre
		// 0 and height 600 give -300, so a last row at -280 triggers.
		if((m_listUser[index_last]).transform.localPosition.y > m_panel.clipRange.y - (m_panel.clipRange.w * 0.5f)) {
			// FIRST - > LAST
			// Change data
			GUI_Parts_main_user_item newItem = m_listUser[index_first];
			// The moved row takes the next rank: if the last row shows rank 6, it is filled from
			// RankList[6] as rank 7. Past the end of the list, nothing moves.
			int newRank = m_listUser[index_last].UserRanking + 1;
			if(newRank <= GlobalData._GData.RankList.Count) {
				setBuddyDataToItem(newItem, (BuddyInfo)GlobalData._GData.RankList[newRank - 1], newRank);

				// Change position
				float newPos = (m_listUser[index_last]).transform.localPosition.y;
				newPos -= 167;
				Vector3 _p = newItem.transform.localPosition;
				_p.y = newPos;
				newItem.transform.localPosition = _p;
				// Re-sorting by y restores index 0 as the topmost row for the next frame's check.
				m_listUser.Sort(new System.Comparison<GUI_Parts_main_user_item>(GUI_Parts_main_user_item.compare));
			}
		}
		else if((m_listUser[index_first]).transform.localPosition.y < m_panel.clipRange.y + (m_panel.clipRange.w * 0.5f)) {
			// LAST -> FIRST
			// Change data
			GUI_Parts_main_user_item newItem = m_listUser[index_last];
			// Mirror case at the top edge y + w/2: the lowest row moves 167 above the first and
			// takes the rank before it, stopping at rank 1.
			int newRank = m_listUser[index_first].UserRanking - 1;
			if(newRank > 0) {
				setBuddyDataToItem(newItem, (BuddyInfo)GlobalData._GData.RankList[newRank - 1], newRank);
				// Change position
				float newPos = (m_listUser[index_first]).transform.localPosition.y;
				newPos += 167;
				Vector3 _p = newItem.transform.localPosition;
				_p.y = newPos;
				newItem.transform.localPosition = _p;
				m_listUser.Sort(new System.Comparison<GUI_Parts_main_user_item>(GUI_Parts_main_user_item.compare));
			}
		}
	}
	
	public void Add(BuddyInfo _binfo, int _user_ranking) {
		if(m_user_ranking_item == null) {
			Debug.LogError("m_user_ranking_item is null");
			return ;
		}
		GameObject temp = (GameObject)Instantiate(m_user_ranking_item);
		if(temp != null) {
			temp.transform.parent = this.transform;
			temp.transform.localScale = new Vector3(1, 1, 1);
			// Rows stack downward 167 units apart from y = 220, so the sixth row sits at -615.
			if(m_listUser.Count == 0) {
				temp.transform.localPosition = new Vector3(0, 220, 0);				
			}
			else {
				Vector3 _preVector = m_listUser[m_listUser.Count - 1].transform.localPosition;
				_preVector.y -= 167;
				temp.transform.localPosition = _preVector;
			}
			
			
			GUI_Parts_main_user_item component = temp.GetComponent<GUI_Parts_main_user_item>();
			setBuddyDataToItem(component, _binfo, _user_ranking);
			m_listUser.Add(component);
		}
	}
	
	protected void setBuddyDataToItem(GUI_Parts_main_user_item item, BuddyInfo binfo, int iRanking) {
		if(item != null) {
			
			// Friends without a profile image get the default icon resource.
			if(binfo.FriendProfileImage != null) {
				item.UserTexture = binfo.FriendProfileImage;
			}
			else {
				item.UserTexture = (Texture) Resources.Load("GUI/icon_char_kungcat");
			}
			
			if(binfo.FriendName != "") {
				item.UserName = binfo.FriendName;
			}
			else {
				item.UserName = "user";
			}
			
			// The rank is clamped here and again to 1..99 by the row's setter; record and point go
			// through the row's own conversions.
			item.UserRanking = Mathf.Clamp(iRanking, 0, 100);
			item.UserRecord = (int)binfo.WeekBestDistance;
			item.UserPoint = Mathf.Clamp((int)binfo.WeekBestPoint, 0, 1000000000);
			item.UserFriendIsMine = binfo.FriendIsMine;
			item.UserFriendMessage = binfo.FriendMessageYN;
			item.UserFriendId = binfo.FriendID;
			item.UserFriendMDN = binfo.FriendMDN;	
			item.UserFriendGameID = binfo.FriendGameID;
			// Set after UserFriendMessage, so the button tint follows the gift time.
			item.CloverGiftTime = binfo.CloverGiftTime;

			if(binfo.FriendName != "") {
				item.UserFriendName = binfo.FriendName;
			}
			else {
				item.UserFriendName = "user";
			}
		}
	}

	public void RemoveAll() {
		// DestroyImmediate removes the rows at once, before RefreshList adds new ones in the same
		// call.
		foreach(GUI_Parts_main_user_item iter in m_listUser) {
			DestroyImmediate(iter.gameObject);
		}
		m_listUser.Clear();
	}

	public void RefreshList() {
		RemoveAll();
		// Like Start this builds up to six rows for ranks 1..6; with an empty rank list nothing is
		// added.
		for (int i = Mathf.Clamp(GlobalData._GData.RankList.Count, 0, 6), j = 0; i != 0; i--, j++) {
			Add((BuddyInfo)GlobalData._GData.RankList[j], j+1);
		}
	}

	public void Remove(GUI_Parts_main_user_item _item) {
		if (m_listUser.Contains(_item)) {
			m_listUser.Remove(_item);
			DestroyImmediate(_item.gameObject);
		}
	}

	/// <summary>
	/// Orders rows by rank, lowest first, then places them at fixed slots 220 - i*167.
	/// </summary>
	public void Sort() {
		if (m_listUser.Count > 1) {
			m_listUser.Sort(new System.Comparison<GUI_Parts_main_user_item>(compare));		
		}
		ItemPosRefresh();
	}

	public void ItemPosRefresh() {
		for (int i = 0; i < m_listUser.Count; i++) {
			m_listUser[i].transform.localPosition = new Vector3(0, 220 - (i * 167), 0);
		}
	}

	protected int compare(GUI_Parts_main_user_item x1, GUI_Parts_main_user_item x2) {
		if (x1.UserRanking > x2.UserRanking) {
			return 1;
		}
		else if (x1.UserRanking < x2.UserRanking) {
			return -1;
		}
		else {
			return 0;
		}
	}
	
	protected void ProcessGiftSendReq(GiftInfo cGiftInfo)
	{
		NeoInterface neo = NeoInterface.Instance;	
		neo.GDMSGiftSendReq(GlobalData._GData.MyInfo, cGiftInfo);		
	}

	public void CloverSendBtnClick(ulong GameID, string Name) {
		GiftInfo GiftInf = new GiftInfo();
		
		GiftInf.SendGameID 		= GameID;
		GiftInf.SendUserName 	= Name;
		// Builds a gift with item ID 1000 and value 1 for the given game ID and name.
		GiftInf.ItemID 			= 1000;
		
		GiftInf.ItemValue 		= 1;
		
		ProcessGiftSendReq(GiftInf);
	}

	public void ShowChgStatusCloverSendButton(ulong _res, uint _ct) {
		// Maps game ID _res to a friend ID through GIDConvertList and gives the first matching row
		// the new gift time, which also re-tints its button.
		string strConvID = GlobalData._GData.GIDConvertList[_res];
		for(int i = 0; i < m_listUser.Count; i++) {
			if(m_listUser[i].UserFriendId == strConvID) {
				m_listUser[i].CloverGiftTime = _ct;
				break;
			}
		}
	}

	void Update () {
		// One recycle check per frame, so at most one row moves each frame.
		update_list_position();
	}
}
