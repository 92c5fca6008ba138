/*
 * Keeps a scrolling grid of ranking items in step with a list of MyRankNode entries. On the first
 * Update after Start, the list is cleared, GlobalData's RankList is scanned up to 50 entries, and
 * MakeRankScroll adds or destroys grid children so their count matches the list, then sets
 * m_OnceFlag. The next Update walks the children and passes each entry to the child's
 * ItemEdit_GUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyScrollAddNode_GUI : MonoBehaviour {
	
	GameObject m_ItemObj = null;
	GameObject m_RootObj = null;
	GameObject m_MyScRoot = null;
	
	List<MyRankNode> m_RankingList = null;
	/// <summary>
	/// m_OnceFlag asks Update for one fill pass; m_DisplayFlag limits the list rebuild to the first
	/// Update.
	/// </summary>
	bool m_OnceFlag = false;//refresh
	bool m_DisplayFlag = false;//리스트보기.
		
	// Use this for initialization
	void Start () {
		m_RootObj = GameObject.Find("MyScrollPanel");		
		m_MyScRoot = GameObject.Find("MyScrollGrid");
		
		m_RankingList = new List<MyRankNode>();
		
		m_OnceFlag = false;
		
		m_DisplayFlag = false;
	}
		
	private void MakeRankScroll()
	{	
		if(m_MyScRoot != null)
		{
			UIGrid __grid = m_MyScRoot.GetComponent<UIGrid>();
			__grid.repositionNow = true;
		}
		
		if(m_MyScRoot == null)
		{
			return;
		}
	
		// An empty list returns before touching children, so the existing items stay and no fill
		// pass is queued.
		if(m_RankingList.Count == 0)
		{
			return;
		}
		
		Transform targetTransform = m_MyScRoot.transform;
		
		if(m_RankingList.Count == targetTransform.childCount)
		{
			//refresh 
			m_OnceFlag = true;

		}else if(targetTransform.childCount < m_RankingList.Count)
		{	
			for(int iChild = targetTransform.childCount ; iChild < m_RankingList.Count ;iChild++)
			{
				// Clones the "Item 0" prefab from Resources and resets its local transform after
				// parenting; names follow the index, so 2 children and 5 entries create Item 2,
				// Item 3 and Item 4.
				m_ItemObj = Instantiate(Resources.Load("Item 0")) as GameObject;

				m_ItemObj.transform.parent = m_MyScRoot.transform;
				m_ItemObj.transform.localPosition = Vector3.zero;
				m_ItemObj.transform.localRotation = Quaternion.identity;
				m_ItemObj.transform.localScale = Vector3.one;
				
				//mPanel
				UIDragPanelContents __contents = m_ItemObj.GetComponent<UIDragPanelContents>();
				
				if(m_RootObj != null)
				{
					__contents.draggablePanel = m_RootObj.GetComponent<UIDraggablePanel>();
				}
							
				m_ItemObj.name = "Item "+iChild;
			}	
			
			//refresh 
			m_OnceFlag = true;
		}
		else if(m_RankingList.Count < targetTransform.childCount)
		{
			// Surplus children are removed from the front: each pass destroys child 0 because the
			// inner loop breaks at once, and DestroyImmediate lowers childCount right away. With 7
			// children and 4 entries, three are removed.
			int __nDistroyCount = targetTransform.childCount - m_RankingList.Count;
			
			for(int i = 0 ; i < __nDistroyCount ; i++ )
			{
				for(int iChild = 0 ; iChild < targetTransform.childCount ;iChild++)
				{
			        Transform __tr = targetTransform.GetChild(iChild);
			        __tr.parent = null;
			        DestroyImmediate(__tr.gameObject);
			        
			        break;
				}
			}
			
			//refresh 
			m_OnceFlag = true;
		}		
	}
	
	// Update is called once per frame
	void Update () {
		if(m_OnceFlag)
		{
			if(m_MyScRoot != null)
			{
				Transform targetTransform = m_MyScRoot.transform;
				
				for(int iChild = 0 ; iChild < targetTransform.childCount ;iChild++)
				{
					Transform tr = targetTransform.GetChild(iChild);
					
					// Inactive children are skipped but still use up an index, so the entry at
					// that index is not shown.
					if(tr.gameObject.active == false){
						continue;
					}
					
					tr.gameObject.name = ("Item "+iChild);
					
					if(m_RankingList.Count <= iChild)
					{
						break;
					}					
					
					if(m_RankingList[iChild] != null)
					{
						MyRankNode __node = m_RankingList[iChild];

						ItemEdit_GUI __item = (ItemEdit_GUI)tr.gameObject.GetComponent<ItemEdit_GUI>();

						// The rank shown is the index plus one, so child 0 shows rank 1.
						__item.SetInfo(__node.m_MyIam, iChild + 1, __node.m_MyScore, __node.m_MyDistance, __node.m_MyName, __node.m_MyPicInx, __node.m_MyCloverState);					
					}						
				}
			}
						
			m_OnceFlag = false;
		}		
		
		if(!m_DisplayFlag)
		{	
			for(int i = 0 ; i < m_RankingList.Count ;i++)
			{
				m_RankingList[i] = null;
			}
			
			m_RankingList.Clear();
			
			int __RankLength = GlobalData._GData.RankList.Count;
			
			if(__RankLength > 50)
			{
				__RankLength = 50;
			}
			
			for(int i = 0 ; i < __RankLength ;i++)
			{
				if(GlobalData._GData.RankList[i] != null)
				{
				}
			}
	
			MakeRankScroll();
			
			m_DisplayFlag = true;
		}		
	}
}
