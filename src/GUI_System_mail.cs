/*
 * Builds a scrolling list of gift mail from GiftList in GlobalData. RefreshMailList takes a
 * snapshot of the keys and creates up to 7 row objects stacked 167 units apart. Each frame,
 * update_list_position reuses the row that has left the clip area at the other end, fills it with
 * the next or previous key, and re-sorts the rows so index 0 stays the top one. Requests to
 * receive gifts are sent through NeoInterface with the player's info.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUI_System_mail : MonoBehaviour {
	
	protected	UIPanel						m_panel;
	public static   GUI_System_mail         shared = null;
	
	/// <summary>
	/// Row prefab loaded once in Awake; Add logs an error and does nothing if it failed to load.
	/// </summary>
	private Object item_object = null;
	protected List<GUI_Parts_mail_item>		m_listMail  = new List<GUI_Parts_mail_item>();
	/// <summary>
	/// Key snapshot taken by RefreshMailList; row recycling walks it by index and locates rows in
	/// it by their Key.
	/// </summary>
	protected	List<string>				m_list_mail_key	= new List<string>();
	
	void Awake()
	{
		shared = this;
		item_object = Resources.Load("GUI/Mail/mail_item");
		
		m_panel	= GetComponent<UIPanel>();
		
		if(m_panel == null)
		{
			Debug.LogWarning("m_panel is null!!");
		}
	}
	
	void Start () 
	{
	}

	void OnDestroy()
	{
		// Clearing shared lets callers that null-check it, such as the mail row's button, skip a
		// destroyed list.
		shared = null;
	}
	
	protected void ProcessGiftRecvReq(RenbeTra.NetworkLib.GiftInfo cGiftInfo)
	{
		RenbeTra.NetworkLib.NeoInterface neo_if = RenbeTra.NetworkLib.NeoInterface.Instance;
		neo_if.GDMSGiftRecvReq(GlobalData._GData.MyInfo, cGiftInfo);
	}
	
	public void BtnGiveCloverClick(RenbeTra.NetworkLib.GiftInfo cGiftInfo)
	{
		ProcessGiftRecvReq(cGiftInfo);
	}
	
	protected void ProcessGiftAllRecvReq()
	{
		RenbeTra.NetworkLib.NeoInterface neo_if = RenbeTra.NetworkLib.NeoInterface.Instance;
		neo_if.GDMSGiftAllRecvReq(GlobalData._GData.MyInfo);
	}
	
	public	void Add( string _key )
	{
		if(item_object == null) 
		{
			Debug.LogError("item_object is null");
			return;
		}
		
		GameObject mailObj = (GameObject)Instantiate(item_object);
		
		if(mailObj != null)
		{
			mailObj.transform.parent		= transform;
			mailObj.transform.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
			
			// The first row sits at y 144 and each later one 167 below the last row in m_listMail:
			// 144, -23, -190 and so on.
			if(m_listMail.Count == 0)
			{
				mailObj.transform.localPosition	= new Vector3(0.0f, 144.0f, 0.0f);
			}
			else
			{
				Vector3	temp					= m_listMail[m_listMail.Count-1].transform.localPosition;
				temp.y							-= 167.0f;
				
				mailObj.transform.localPosition	= temp;
			}
			
			GUI_Parts_mail_item	comp	=	mailObj.GetComponent<GUI_Parts_mail_item>();

			// A prefab without GUI_Parts_mail_item is still parented but never tracked in
			// m_listMail.
			if(comp != null)
			{
				setMailData( comp , _key );

				m_listMail.Add(comp);
			}
		}
	}
	
	protected	void setMailData( GUI_Parts_mail_item item , string _key )
	{
		// A sender missing from GIDConvertList or FriendRankList gets no profile image.
		RenbeTra.NetworkLib.GiftInfo			cGiftInfo	=	GlobalData._GData.GiftList[ _key ];
		ulong 	userGameId = GlobalData._GData.GiftList[ _key ].SendGameID;
		string 	accountID;
		RenbeTra.NetworkLib.BuddyInfo	myBI	= null;
		if(GlobalData._GData.GIDConvertList.TryGetValue( userGameId, out accountID ))
			GlobalData._GData.FriendRankList.TryGetValue( accountID, out myBI );
		
		if(item != null)
		{
			// An empty sender name is shown as "User".
			if(cGiftInfo.SendUserName != string.Empty)			item.UserName	= cGiftInfo.SendUserName;
			else												item.UserName	= "User";
			
			if(myBI != null && myBI.FriendProfileImage != null)					
			{
				item.UserImage	= myBI.FriendProfileImage;
			}
			
			item.UserSendGameID	= cGiftInfo.SendGameID;
			item.UserSendTime	= cGiftInfo.SendTime;
			item.UserItemID		= cGiftInfo.ItemID;
			item.UserItemValue	= cGiftInfo.ItemValue;
			item.Key			= _key;
		}
		else
		{
			Debug.LogWarning( "GUI_Parts_mail_item is null!!" );	
		}		
	}
	
	/// <summary>
	/// Items not in the list are ignored; after the object is destroyed, UnloadUnusedAssets frees
	/// assets that nothing references any more.
	/// </summary>
	public	void Remove(GUI_Parts_mail_item _item)
	{
		if(m_listMail.Contains(_item))
		{
			m_listMail.Remove(_item);
			
			DestroyImmediate(((Component)_item).gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
	
	public	void RemoveAll()
	{
		for(int i = 0 ; i < m_listMail.Count ; i++)
		{
			DestroyImmediate(((Component)m_listMail[i]).gameObject);
		}
		
		m_listMail.Clear();
		
	}
	
	/// <summary>
	/// Rebuilds from scratch with at most 7 rows: 10 gifts give 7 rows, and the other 3 keys appear
	/// only as update_list_position recycles rows.
	/// </summary>
	public	void RefreshMailList()
	{
		RemoveAll();
		
		m_list_mail_key.Clear();
		
		foreach ( string key in GlobalData._GData.GiftList.Keys )
		{
			m_list_mail_key.Add( key );
		}
		
		int num_mail	= Mathf.Clamp( m_list_mail_key.Count , 0 , 7);
		
		for(int i = 0 ; i < num_mail ; i++)
		{
			Add( m_list_mail_key[i] );
		}
	}
	
	/// <summary>
	/// Packs the row's fields into a new GiftInfo and sends a receive request for that single gift.
	/// </summary>
	public void Btn_get_clover(
			string sendUserName,
			ulong sendUserGameID,
			uint sendTime,
			uint itemID,
			uint itemValue
		)
	{
		RenbeTra.NetworkLib.GiftInfo cGiftInfo = new RenbeTra.NetworkLib.GiftInfo();
		
		cGiftInfo.SendUserName	= sendUserName;
		cGiftInfo.SendGameID	= sendUserGameID;
		cGiftInfo.SendTime	    = sendTime			;
		cGiftInfo.ItemID 	    = itemID				;
		cGiftInfo.ItemValue     = itemValue;
		   
		ProcessGiftRecvReq(cGiftInfo);
	}
	
	private void Btn_all_recieve()
	{
		ProcessGiftAllRecvReq();
	}
	
	/// <summary>
	/// Reads clipRange as centre y with height w, so y - w/2 and y + w/2 are the lower and upper
	/// clip edges. If the bottom row has risen above the lower edge, the top row takes the key
	/// after the bottom row's key and moves 167 below it. Otherwise, if the top row is below the
	/// upper edge, the bottom row takes the previous key and moves 167 above the top row. The sort
	/// afterwards restores top-first order.
	/// </summary>
	protected	void update_list_position()
	{
		int		top_index		=	0;
		int		bottom_index	=	Mathf.Clamp(m_listMail.Count - 1 , 0 , m_listMail.Count);
		
		if(m_listMail.Count == 0)			return;
		
		if(m_panel == null)				return;
		
		if(m_listMail[bottom_index].transform.localPosition.y > ( m_panel.clipRange.y - m_panel.clipRange.w * 0.5f ))
		{
			GUI_Parts_mail_item		move_item			= m_listMail[top_index];
			
			int							mail_index			= m_list_mail_key.IndexOf( m_listMail[bottom_index].Key );
			int							next_mail_index		= mail_index + 1;
			
			// When the bottom row already holds the last key, nothing moves, so scrolling stops at
			// the final gift.
			if(next_mail_index < m_list_mail_key.Count )
			{
				setMailData( move_item , m_list_mail_key[next_mail_index] );
				
				
				float	move_pos_y		= m_listMail[bottom_index].transform.localPosition.y - 167.0f;
				
				Vector3	temp			= move_item.transform.localPosition;
				temp.y					= move_pos_y;
				
				move_item.transform.localPosition				= temp;
				
				m_listMail.Sort( GUI_Parts_mail_item.compare );
			}
		}
		else if(m_listMail[top_index].transform.localPosition.y < ( m_panel.clipRange.y + m_panel.clipRange.w * 0.5f ))
		{
			GUI_Parts_mail_item		move_item			= m_listMail[bottom_index];
			
			int							mail_index			= m_list_mail_key.IndexOf( m_listMail[top_index].Key );
			int							next_mail_index		= mail_index - 1;
			
			// top_index is 0, so recycling upward stops once the top row holds the first key.
			if(next_mail_index >= top_index )
			{
				setMailData( move_item , m_list_mail_key[next_mail_index] );
				
				
				float	move_pos_y		= m_listMail[top_index].transform.localPosition.y + 167.0f;
				
				Vector3	temp			= move_item.transform.localPosition;
				temp.y					= move_pos_y;
				
				move_item.transform.localPosition				= temp;
				
				m_listMail.Sort( GUI_Parts_mail_item.compare );
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Errors while rows are moved are only logged, so one bad row does not stop the frame.
		try 
		{
			update_list_position();
		} 
		catch 
		{
			//대부분, ArgumentNullReferenceException, NullReferenceException 이 날 수도 있음.
			Debug.Log("Error occured!");
		}

	}
}
