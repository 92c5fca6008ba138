/*
 * Plain data holders for friend entries, gifts, weekly records, character levels, item counts and
 * purchase details. Every class has only a parameterless constructor and auto-properties, so each
 * value starts at its type default (null strings and texture, zero numbers, false) until a caller
 * sets it. Yes/no style values such as FriendMessageYN and FriendIsMine are held as strings, not
 * bools. RecordInfo, GiftInfo and IAPInfo are the argument types of NeoInterface requests.
 */
using System;
using UnityEngine;

namespace RenbeTra.NetworkLib
{
	public class BuddyInfo
	{
		public BuddyInfo(){}
		public string FriendName
		{
			get;
			set;
		}
		public string FriendMDN
		{
			get;
			set;
		}
		public string FriendID
		{
			get;
			set;
		}
		public string FriendImageURL
		{
			get;
			set;
		}
		public string FriendMessageYN
		{
			get;
			set;
		}
		public string FriendIsMine
		{
			get;
			set;
		}
		public string FriendInvitationYN
		{
			get;
			set;
		}
		public string FriendInvitedYN
		{
			get;
			set;
		}
		public Texture FriendProfileImage
		{
			get;
			set;
		}
		public UInt64 FriendGameID
		{
			get;
			set;
		}
		public UInt32 CloverGiftTime
		{
			get;
			set;
		}
		public UInt32 WeekBestPoint
		{
			get;
			set;
		}
		public UInt32 WeekBestDistance
		{
			get;
			set;
		}
		public UInt32 WeekRanking
		{
			get;
			set;
		}
		public UInt32 LastBestPoint
		{
			get;
			set;
		}
		public UInt32 LastBestDistance
		{
			get;
			set;
		}
		/// <summary>
		/// Signed, unlike WeekRanking here, so it can carry negative values; MyInfo keeps both
		/// rankings as int.
		/// </summary>
		public int LastRanking
		{
			get;
			set;
		}
		public bool SyncUser
		{
			get;
			set;
		}
	}

	public class GiftInfo
	{
		public GiftInfo(){}
		public UInt64 SendGameID
		{
			get;
			set;
		}
		public string SendUserName
		{
			get;
			set;
		}
		public UInt32 SendTime
		{
			get;
			set;
		}
		public UInt32 ItemID
		{
			get;
			set;
		}
		public UInt32 ItemValue
		{
			get;
			set;
		}
	}

	public class RecordInfo
	{
		public RecordInfo(){}
		public UInt32 WeekBestPoint
		{
			get;
			set;
		}
		public UInt32 WeekBestDistance
		{
			get;
			set;
		}
	}

	public class CharInfo
	{
		public CharInfo(){}

		public UInt32 CharID
		{
			get;
			set;
		}

		public UInt16 SprinterLevel
		{
			get;
			set;
		}

		public UInt16 TaichiLevel
		{
			get;
			set;
		}

		public UInt16 GinsengLevel
		{
			get;
			set;
		}

		public UInt16 StrikeLevel
		{
			get;
			set;
		}

		public UInt16 TaoistLevel
		{
			get;
			set;
		}
	}

	public class ItemInfo
	{
		public ItemInfo(){}

		public UInt32 ItemID
		{
			get;
			set;
		}

		public UInt32 ItemValue
		{
			get;
			set;
		}
	}

	public class IAPInfo
	{
		public IAPInfo(){}
		public string AID
		{
			get;
			set;
		}
		public string PID
		{
			get;
			set;
		}
		public UInt32 Charge
		{
			get;
			set;
		}
		public UInt32 ItemNum
		{
			get;
			set;
		}
	}
}
