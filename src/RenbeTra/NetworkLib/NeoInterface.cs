/*
 * A process-wide entry point that turns each call into the same call on ClientNetMgr.Instance and
 * returns that result unchanged. It keeps no state beyond its own singleton reference, so
 * connection setup, socket lifetime and every GDMS request live in ClientNetMgr. The MyInfo,
 * RecordInfo, GiftInfo, IAPInfo and ArrayList arguments are reference types, so the manager
 * receives the caller's own objects. The uint results are not checked or translated here.
 */
using System;

namespace RenbeTra.NetworkLib
{
	public class NeoInterface
	{
		/// <summary>
		/// Volatile, so a thread reading m_instance sees a reference written by another thread
		/// rather than a cached value.
		/// </summary>
		private static volatile NeoInterface m_instance;

		/// <summary>
		/// Private, so Instance is the way to obtain an object.
		/// </summary>
		private NeoInterface() {}
		/// <summary>
		/// Private static lock object for the creation in Instance; outside code cannot take this
		/// lock.
		/// </summary>
		private static object m_lockSyncRoot = new Object();

		/// <summary>
		/// Creates the object when the field is still null, and afterwards returns the stored
		/// reference.
		/// </summary>
		public static NeoInterface Instance
		{
			get
			{
				if( m_instance == null )
				{
					lock( m_lockSyncRoot )
					{
						m_instance = new NeoInterface();
					}
				}
				
				return m_instance;
			}
		}
		
		/// <summary>
		/// Passes the server address, port and socket timeout straight to ClientNetMgr; nothing is
		/// validated here.
		/// </summary>
		public void Initialize( string strServerIP, ushort usServerPort, int iSocketTimeout )
		{
			ClientNetMgr.Instance.Initialize( strServerIP, usServerPort, iSocketTimeout );
		}
		
		public void Uninitialize()
		{
			ClientNetMgr.Instance.Uninitialize();
		}

		public void SocketClose()	
		{
			ClientNetMgr.Instance.SocketClose();
		}
		
		public bool ClientDisconnected()	
		{
			return ClientNetMgr.Instance.ClientDisconnected();
		}

		/// <summary>
		/// Hands out the manager itself, for callers that need members this class does not forward.
		/// </summary>
		public ClientNetMgr GetClientNetMgrInstance()
		{
			return ClientNetMgr.Instance;
		}

		public uint GDMSLoginReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSLoginReq( cInfo );
		}

		public uint GDMSUserInfoReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSUserInfoReq( cInfo );
		}

		/// <summary>
		/// RecordInfo holds only WeekBestPoint and WeekBestDistance, so those two values are all
		/// this call adds to MyInfo.
		/// </summary>
		public uint GDMSRecordReflashReq( MyInfo cInfo, RecordInfo cRecordInfo )
		{
			return ClientNetMgr.Instance.GDMSRecordReflashReq( cInfo, cRecordInfo );
		}

		/// <summary>
		/// uiPayType and uiPayValue are passed untouched; the same pair appears on the character,
		/// skill and item purchase calls.
		/// </summary>
		public uint GDMSCloverBuyReq( MyInfo cInfo, uint uiBuyCloverNum, uint uiPayType, uint uiPayValue )
		{
			return ClientNetMgr.Instance.GDMSCloverBuyReq( cInfo, uiBuyCloverNum, uiPayType, uiPayValue );
		}

		public uint GDMSCloverUseReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSCloverUseReq( cInfo );
		}

		public uint GDMSCloverAddReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSCloverAddReq( cInfo );
		}

		public uint GDMSGemAddReq( MyInfo cInfo, uint uiAddGemNum )
		{
			return ClientNetMgr.Instance.GDMSGemAddReq( cInfo, uiAddGemNum );
		}

		public uint GDMSRubyBuyReq( MyInfo cInfo, IAPInfo cIAPInfo )
		{
			return ClientNetMgr.Instance.GDMSRubyBuyReq( cInfo, cIAPInfo );
		}

		public uint GDMSCharBuyReq( MyInfo cInfo, uint uiCharID, uint uiPayType, uint uiPayValue )
		{
			return ClientNetMgr.Instance.GDMSCharBuyReq( cInfo, uiCharID, uiPayType, uiPayValue );
		}

		/// <summary>
		/// usSkillClass and usUpgradeLevel are ushort, the same width as the UInt16 level fields in
		/// CharInfo.
		/// </summary>
		public uint GDMSSkillUpgradeReq( MyInfo cInfo, uint uiCharID, ushort usSkillClass, ushort usUpgradeLevel, uint uiPayType, uint uiPayValue )
		{
			return ClientNetMgr.Instance.GDMSSkillUpgradeReq( cInfo, uiCharID, usSkillClass, usUpgradeLevel, uiPayType, uiPayValue );
		}

		public uint GDMSItemBuyReq( MyInfo cInfo, uint uiBuyItemID, uint uiBuyItemValue, uint uiPayType, uint uiPayValue )
		{
			return ClientNetMgr.Instance.GDMSItemBuyReq( cInfo, uiBuyItemID, uiBuyItemValue, uiPayType, uiPayValue );
		}

		public uint GDMSCharListReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSCharListReq( cInfo );
		}

		public uint GDMSItemListReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSItemListReq( cInfo );
		}

		public uint GDMSCharSelectReq( MyInfo cInfo, uint uiSelectCharID )
		{
			return ClientNetMgr.Instance.GDMSCharSelectReq( cInfo, uiSelectCharID );
		}

		public uint GDMSItemUseReq( MyInfo cInfo, uint uiUseItemID, uint uiUseItemValue )
		{
			return ClientNetMgr.Instance.GDMSItemUseReq( cInfo, uiUseItemID, uiUseItemValue );
		}

		/// <summary>
		/// The paging counts and BuddyList are forwarded together. The ArrayList is untyped, so
		/// nothing here checks that it holds BuddyInfo entries.
		/// </summary>
		public uint GDMSBuddyReflashReq( MyInfo cInfo, uint uiPageCnt, uint uiTotalPageCnt, uint uiUserCnt, uint uiTotalUserCnt, System.Collections.ArrayList BuddyList )
		{
			return ClientNetMgr.Instance.GDMSBuddyReflashReq( cInfo, uiPageCnt, uiTotalPageCnt, uiUserCnt, uiTotalUserCnt, BuddyList );
		}


		public uint GDMSRankInitInfoReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSRankInitInfoReq( cInfo );
		}

		public uint GDMSRankListReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSRankListReq( cInfo );
		}

		public uint GDMSLastRankListReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSLastRankListReq( cInfo );
		}

		public uint GDMSInviteRewardReq( MyInfo cInfo, uint uiRewardType, uint uiRewardValue )
		{
			return ClientNetMgr.Instance.GDMSInviteRewardReq( cInfo, uiRewardType, uiRewardValue );
		}

		public uint GDMSGiftNumReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSGiftNumReq( cInfo );
		}

		public uint GDMSGiftListReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSGiftListReq( cInfo );
		}

		/// <summary>
		/// GiftSend and GiftRecv each take one GiftInfo; GiftAllRecv takes only MyInfo.
		/// </summary>
		public uint GDMSGiftSendReq( MyInfo cInfo, GiftInfo cGiftInfo )
		{
			return ClientNetMgr.Instance.GDMSGiftSendReq( cInfo, cGiftInfo );
		}

		public uint GDMSGiftRecvReq( MyInfo cInfo, GiftInfo cGiftInfo )
		{
			return ClientNetMgr.Instance.GDMSGiftRecvReq( cInfo, cGiftInfo );
		}

		public uint GDMSGiftAllRecvReq( MyInfo cInfo )
		{
			return ClientNetMgr.Instance.GDMSGiftAllRecvReq( cInfo );
		}

		/// <summary>
		/// uiEventFlag is a uint, the same width as MyInfo.EventFlag.
		/// </summary>
		public uint GDMSEventRewardReq( MyInfo cInfo, uint uiEventFlag, uint uiRewardType, uint uiRewardValue )
		{
			return ClientNetMgr.Instance.GDMSEventRewardReq( cInfo, uiEventFlag, uiRewardType, uiRewardValue );
		}
	}
}
