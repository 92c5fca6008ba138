/*
 * One row of the friend invitation list. Its setters push the friend's name, icon and invited flag
 * straight into the NGUI sprite and label it wraps. The invite button sends an invitation for
 * FriendMDN through TSCG_send. The button is greyed and disabled either at once, when the send
 * call returns true, or later from the server callback. The static compare orders rows top to
 * bottom by world y.
 */
using UnityEngine;
using RenbeTra;

public class GUI_Parts_invitation_item : MonoBehaviour {
	public enum enINVI_STATE {
		NONE,
		READY,
		INVITED,
		REJECT,
		
		MAX
	}
	
	public string Key;
	
	public UISprite compUserIcon;
	public UILabel compUserName;
	public UISprite compBtnInvitation;
	
	protected enCHAR_CATEGORY m_user_icon;
	protected string m_user_name;
	
	protected enINVI_STATE m_current_invi_state = enINVI_STATE.READY;
	public enINVI_STATE Current_invi_state
	{
		get
		{
			return this.m_current_invi_state;
		}
		set
		{
			this.m_current_invi_state = value;
		}
	}
	
	public enCHAR_CATEGORY UserIcon
	{
		get
		{
			return this.m_user_icon;
		}
		set
		{
			m_user_icon = value;
			// RIVAL and KUNG_SISTER get their own sprites; every other category falls back to the
			// kungcat icon.
			if(m_user_icon == enCHAR_CATEGORY.RIVAL)
			{
				compUserIcon.spriteName = "icon_user_kungdog";
			}
			else if(m_user_icon == enCHAR_CATEGORY.KUNG_SISTER)
			{
				compUserIcon.spriteName = "icon_user_kungsister";
			}
			else
			{
				compUserIcon.spriteName = "icon_user_kungcat";
			}
		}
	}
	
	public string UserName
	{
		get
		{
			return this.m_user_name;
		}
		set
		{
			m_user_name = value;
			compUserName.text = m_user_name;
		}
	}

	protected string m_friend_invited_yn = "N";
	public string FriendInvitedYN
	{
		get
		{
			return this.m_friend_invited_yn;
		}
		set
		{
			m_friend_invited_yn = value;
			
			// Only the exact string "N" leaves the button clickable and white; any other value,
			// including null or "n", disables its collider and greys it.
			if(m_friend_invited_yn == "N")
			{
				compBtnInvitation.collider.enabled = true;
				compBtnInvitation.color = Color.white;
			}
			else
			{
				compBtnInvitation.collider.enabled = false;
				compBtnInvitation.color = Color.gray;
			}
		}
	}

	[HideInInspector]
	public string FriendMDN = string.Empty;
	
	[HideInInspector]
	public string FriendID = string.Empty;
	
	private void Btn_send_invitation()
	{	// 친구 초대하기
		// Sends only while the row is READY and FriendMDN is non-empty; nothing in this class
		// moves the state away from READY.
		if(Current_invi_state == enINVI_STATE.READY)
		{

			if(FriendMDN != string.Empty)
			{
				try
				{
					
					// The callback may run after this returns, so the button state can be set
					// twice, once here and once in response_from_server.
					if(TSCG_send.TSGC_sendInviteMessageToPbFriend(
						FriendMDN
						, response_from_server))
					{

						compBtnInvitation.collider.enabled = false;
						compBtnInvitation.color = Color.gray;
					}
				}
				catch
				{
					Debug.Log("Error => TSGC_sendInviteMessageToPbFriend");
				}
			}
			else
			{	// 오류 발생
				Debug.LogWarning("Btn_send_invitation : FriendMDN is null");
			}
		}
	}

	protected void response_from_server(int _res)
	{
		// Any result other than 3 greys and disables the button; a result of 3 leaves it as the
		// send call set it.
		if(_res != 3)
		{	// 실패
			compBtnInvitation.color = Color.grey;
			if(compBtnInvitation.gameObject.collider != null)
			{
				compBtnInvitation.gameObject.collider.enabled = false;
			}
			
		}
	}
	
    public static int compare(GUI_Parts_invitation_item x1, GUI_Parts_invitation_item x2)
    {
        // Higher y sorts first: rows at y 1.0 and 0.5 compare as -1, so the 1.0 row comes first in
        // the sorted list.
        if (x1.transform.position.y > x2.transform.position.y)
        {
            return -1;
        }
        if (x1.transform.position.y < x2.transform.position.y)
        {
            return 1;
        }

        // same
        return 0;
    }
}
