/*
 * Shows the pending friend invitations from GlobalData._GData.FriendInviteList as a scrolling list
 * of prefab rows. Start rebuilds the list: keys are copied in enumeration order and at most seven
 * rows are created, stacked 167 units apart. Every frame, Update checks the rows against the
 * UIPanel clip area. When scrolling exposes an edge, the row at the opposite end is refilled with
 * the neighbouring key and moved past that edge. The row list is then re-sorted so index 0 stays
 * the top row and the last index the bottom.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RenbeTra;

/// <summary>
/// Marked Serializable so the friendData array can be edited in the Inspector.
/// </summary>
[Serializable]
public class InvitaionFriendData
{
	public string FriendName;
	public enCHAR_CATEGORY FriendIcon;
	public string FriendMDN;
	public string FriendID;
}

public class GUI_System_invitation : MonoBehaviour {
	public InvitaionFriendData[] friendData;
	
	protected UIPanel m_panel;
	/// <summary>
	/// Live row objects, re-sorted top to bottom after each recycle; at most seven exist.
	/// </summary>
	protected List<GUI_Parts_invitation_item> m_listInvitation = new List<GUI_Parts_invitation_item>();
    /// <summary>
    /// Every key in FriendInviteList; the rows show a sliding window over this list.
    /// </summary>
    protected List<string> m_list_invitation_key = new List<string>();
	
    UnityEngine.Object item_object;
    public static GUI_System_invitation shared = null;
    /// <summary>
    /// Registers the shared instance and loads the row prefab before Start builds the list, since
    /// Add does nothing without item_object.
    /// </summary>
    private void Awake()
    {
        shared = this;
        item_object = Resources.Load("GUI/Invitation/invitation_item");
        m_panel = GetComponent<UIPanel>();
        if (m_panel == null)
        {
            Debug.LogError("Panel is null!!");
        }
    }

	void Start () {
		RefreshMailList();
	}
	
    public void Add(string _key)
    {
        if (item_object == null)
        {
            Debug.LogError("item_object is null");
            return;
        }

        var add_item = (GameObject)Instantiate(item_object);
        if (add_item != null)
        {
            add_item.transform.parent = transform;
            add_item.transform.localScale = new Vector3(1, 1, 1);

            // The first row sits at y 144 and each later row goes 167 below the previous one,
            // giving 144, -23, -190 and so on.
            if (m_listInvitation.Count == 0)
            {
                add_item.transform.localPosition = new Vector3(0, 144, 0);
            }
            else
            {
                Vector3 temp = m_listInvitation[m_listInvitation.Count - 1].transform.localPosition;
                temp.y = temp.y - 167;
                add_item.transform.localPosition = temp;
            }

            var tempType = add_item.GetComponent<GUI_Parts_invitation_item>();
            setInvitationData(tempType, _key);
            m_listInvitation.Add(tempType);
        }
    }

    protected void setInvitationData(GUI_Parts_invitation_item item, string key)
    {
        if (item != null)
        {
			// A key missing from FriendInviteList only logs a warning and leaves the row showing
			// whatever it held before.
			if(GlobalData._GData.FriendInviteList.ContainsKey(key) == true)
			{
				RenbeTra.NetworkLib.BuddyInfo tempInviteFriend = GlobalData._GData.FriendInviteList[key];
				
				item.UserName = tempInviteFriend.FriendName;
				// The icon is set to KUNGCAT for every friend, whatever the stored data holds.
				item.UserIcon = enCHAR_CATEGORY.KUNGCAT;
				item.FriendMDN = tempInviteFriend.FriendMDN;
				item.FriendID = tempInviteFriend.FriendID;
				item.FriendInvitedYN = tempInviteFriend.FriendInvitedYN;
				
				// update_list_position looks this Key up in m_list_invitation_key to find the
				// neighbouring key.
				item.Key = key;

			}
			else
			{
				Debug.LogWarning(key + " is not exist!");
			}
		}
	}

    public void Remove(GUI_Parts_invitation_item _item)
    {
        if (m_listInvitation.Contains(_item))
        {
            m_listInvitation.Remove(_item);
            if (_item != null)
                DestroyImmediate(_item.gameObject);
        }
    }

    public void RemoveAll()
    {
        foreach (var item in m_listInvitation)
        {
            if (item != null)
                DestroyImmediate(item.gameObject);
        }

        m_listInvitation.Clear();
    }

    public void RefreshMailList()
    {
        // Destroys every row and rebuilds from GlobalData, so the rows reflect FriendInviteList as
        // of this call.
        RemoveAll();
        m_list_invitation_key.Clear();

        foreach (var key in GlobalData._GData.FriendInviteList.Keys)
        {
            m_list_invitation_key.Add(key.ToString());
        }

        // At most seven rows are built: 12 keys give 7 rows, 3 keys give 3. Further keys appear
        // only as rows are recycled while scrolling.
        int count = Mathf.Clamp(m_list_invitation_key.Count, 0, 7);

        for (int i = 0; i < count; i++)
        {
            Add(m_list_invitation_key[i]);
        }
    }
	
    protected void update_list_position()
    {
        int top = 0;
        int bottom = Mathf.Clamp(m_listInvitation.Count - 1, 0, m_listInvitation.Count);
		
		if(m_listInvitation.Count == 0)
		{
			return;
		}
		
		if(m_panel == null)
		{
			return;
		}
		
        // clipRange.y is the clip centre and w its height, so y - w/2 is the lower edge. With
        // centre 0 and height 600 the edge is -300. A bottom row at -250 is still above it, so the
        // top row takes the next key and moves to -250 - 167 = -417.
        if (m_listInvitation[bottom].transform.localPosition.y > m_panel.clipRange.y - m_panel.clipRange.w * 0.5f)
        {
            GUI_Parts_invitation_item topitem = m_listInvitation[top];

            int index = m_list_invitation_key.IndexOf(m_listInvitation[bottom].Key) + 1;
            if (index < m_list_invitation_key.Count)
            {
                setInvitationData(topitem, m_list_invitation_key[index]);
				float _f_y_pos = m_listInvitation[bottom].transform.localPosition.y - 167f;
				Vector3 _v_local_pos = topitem.transform.localPosition;
				_v_local_pos.y = _f_y_pos;
                topitem.transform.localPosition = _v_local_pos;

                // Re-sorting restores the rule that index 0 is the top row and the last index the
                // bottom row.
                m_listInvitation.Sort(GUI_Parts_invitation_item.compare);
            }
        }
        else if (m_listInvitation[top].transform.localPosition.y < m_panel.clipRange.y + m_panel.clipRange.w * 0.5f)
        {
            GUI_Parts_invitation_item bottomItem = m_listInvitation[bottom];

            int index = m_list_invitation_key.IndexOf(m_listInvitation[top].Key) - 1;
            // top is 0, so recycling upward stops at the first key.
            if (index >= top)
            {
                setInvitationData(bottomItem, m_list_invitation_key[index]);
				
				float _f_y_pos = m_listInvitation[top].transform.localPosition.y + 167f;
				Vector3 _v_local_pos = bottomItem.transform.localPosition;
				_v_local_pos.y = _f_y_pos;
				
                bottomItem.transform.localPosition = _v_local_pos;
				
                m_listInvitation.Sort(GUI_Parts_invitation_item.compare);
            }
        }
    }

    private void Update()
    {
        // Any exception from the scroll check is caught and logged, and the check runs again next
        // frame.
        try
        {
            update_list_position();
        }
        catch
        {
            Debug.Log("Error occured!");
        }
    }
}
