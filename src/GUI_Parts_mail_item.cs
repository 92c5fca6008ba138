/*
 * One row of the mail list. GUI_System_mail fills its properties from a gift entry, and the
 * setters push the values into the row's label, icon sprite and texture. The stored sender and
 * item fields go back to GUI_System_mail.Btn_get_clover when the row's button is pressed, and
 * compare orders rows top to bottom by height.
 */
using UnityEngine;
using System.Collections;

public class GUI_Parts_mail_item : MonoBehaviour {
	
	public UISprite						compUserIcon;
	
	public UILabel						compUserName;
	
	public	GameObject					compUserImage;
	
	[HideInInspector]
	public	RenbeTra.NetworkLib.GiftInfo					gInfo;
	
	
	protected	Texture					m_mat_user_image;
	protected	enCHAR_CATEGORY			m_user_character_type;
	protected	string					m_user_name;
	protected	ulong					m_user_send_gameid;
	protected	uint					m_user_send_time;
	protected	uint					m_user_itemid;
	protected	uint					m_user_item_value;
	
	/// <summary>
	/// Key of this row's gift in GiftList; GUI_System_mail uses it to find the row's position in
	/// its key list when recycling rows.
	/// </summary>
	public	string						Key;
	
	private void Btn_send_clover()
	{
		if(GUI_System_mail.shared != null)
		{
			GUI_System_mail.shared.Btn_get_clover( m_user_name, m_user_send_gameid, m_user_send_time, m_user_itemid, m_user_item_value );
		}
	}				
	
	public Texture UserImage 
	{
		get
		{
			if(m_mat_user_image != null)
				return m_mat_user_image;
			
			return null;
		}
		set
		{
			m_mat_user_image							= value;
			
			// The texture is assigned while the UITexture is disabled, and refreshImage turns it
			// back on one frame later.
			compUserImage.GetComponent<UITexture>().mainTexture	= m_mat_user_image;
			compUserImage.GetComponent<UITexture>().enabled		= false;
			
			StartCoroutine( refreshImage() );
		}
	}

	IEnumerator refreshImage()
	{
		yield return null;
		
		compUserImage.GetComponent<UITexture>().enabled		= true;
	}
	
	public enCHAR_CATEGORY UserCharacter
	{
		get
		{
			return m_user_character_type;
		}
		set
		{
			m_user_character_type	= value;
			
			// Any category other than RIVAL and KUNG_SISTER gets the cat icon.
			if(m_user_character_type == enCHAR_CATEGORY.RIVAL)			compUserIcon.spriteName	= "icon_user_kungdog";
			else if(m_user_character_type == enCHAR_CATEGORY.KUNG_SISTER)		compUserIcon.spriteName	= "icon_user_kungsister";
			else														compUserIcon.spriteName	= "icon_user_kungcat";
		}
	}
	
	public	string UserName
	{
		get
		{
			return m_user_name;
		}
		set
		{
			m_user_name				= value;
			compUserName.text		= m_user_name + " 님이";	
		}
	}
	
	public ulong UserSendGameID
	{
		set
		{
			m_user_send_gameid		= value;	
		}
		get
		{
			return m_user_send_gameid;
		}
	}
	
	public uint UserSendTime
	{
		set
		{
			m_user_send_time		= value;
		}
		get
		{
			return m_user_send_time;
		}
	}
	
	public	uint UserItemID
	{
		get
		{
			return m_user_itemid;
		}
		set
		{
			m_user_itemid	= value;
		}
	}
	
	public	uint UserItemValue
	{
		get
		{
			return m_user_item_value;
		}
		set
		{
			m_user_item_value	= value;
		}
	}


	/// <summary>
	/// Sort comparer that puts higher rows first: a row at y 144 sorts before one at y -23, and
	/// equal heights compare equal.
	/// </summary>
	public static int compare( GUI_Parts_mail_item x1 , GUI_Parts_mail_item x2 )
	{
		if(x1.transform.position.y > x2.transform.position.y)			return -1;
		else if(x1.transform.position.y < x2.transform.position.y)	return 1;
		else															return 0;
	}
}	
