/*
 * Holds the local player's profile, currencies, records and rankings as one mutable object that is
 * passed to every GDMS request on NeoInterface. The constructor sets every string to string.Empty,
 * so a fresh instance has no null text. Every number starts at zero; EventFlag gets its zero from
 * the type default. The Guest values are separate signed ints and are not tied to the UInt32
 * counters.
 */
using System;

namespace RenbeTra.NetworkLib
{
	public class MyInfo
	{
		public MyInfo()
		{
			UserNickName     =  string.Empty;
			UserNation       =  string.Empty;
			UserSex          =  string.Empty;
			UserBirthday     =  string.Empty;
			UserImageID      =  string.Empty;
			UserImageType    =  string.Empty;
			UserImageURL     =  string.Empty;
			UserMDN          =  string.Empty;
			UserMessageYN    =  string.Empty; 
			UserAccountID    =  string.Empty;
			GameID           = 0;
			RubyNum          = 0;
			GemNum           = 0;
			CloverNum        = 0;
			SelectCharID     = 0;
			TotalGiftNum     = 0;
			CloverRecoverTime= 0;
			RemainRankInitTime = 0;
			TotalBestPoint   = 0;
			TotalBestDistance= 0;
			WeekBestPoint    = 0;
			WeekBestDistance = 0;
			WeekRanking      = 0;
			LastBestPoint    = 0;
			LastBestDistance = 0;
			LastRanking      = 0;
			
			GuestCloverNum   = 0;
			GuestBestPoint   = 0;
			GuestBestDistance = 0;
		}

		public void Init()
		{

		}

		public string UserNickName
		{
			get;
			set;
		}

		public string UserNation
		{
			get;
			set;
		}

		public string UserSex
		{
			get;
			set;
		}


		public string UserBirthday
		{
			get;
			set;
		}

		public string UserImageID
		{
			get;
			set;
		}


		public string UserImageType
		{
			get;
			set;
		}

		public string UserImageURL
		{
			get;
			set;
		}

		public string UserMDN
		{
			get;
			set;
		}

		public string UserMessageYN
		{
			get;
			set;
		}

		public string UserAccountID
		{
			get;
			set;
		}
		 
		public UInt64 GameID
		{
			get;
			set;
		}

		public UInt32 RubyNum
		{
			get;
			set;
		}

		public UInt32 GemNum
		{
			get;
			set;
		}

		/// <summary>
		/// UInt32, like the CloverNum decoded by GDMSUserInfoRes; GuestCloverNum below is a signed
		/// int instead.
		/// </summary>
		public UInt32 CloverNum
		{
			get;
			set;
		}

		public UInt32 SelectCharID
		{
			get;
			set;
		}

		public UInt32 TotalGiftNum
		{
			get;
			set;
		}

		public UInt32 CloverRecoverTime
		{
			get;
			set;
		}

		/// <summary>
		/// Same UInt32 width as the RemainRankInitTime decoded from the login response body at
		/// offset 20.
		/// </summary>
		public UInt32 RemainRankInitTime
		{
			get;
			set;
		}

		public UInt32 EventFlag
		{
			get;
			set;
		}

		public UInt32 TotalBestPoint
		{
			get;
			set;
		}

		public UInt32 TotalBestDistance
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

		/// <summary>
		/// WeekRanking and LastRanking are signed ints, while the other counters are UInt32, so a
		/// ranking can hold a negative value.
		/// </summary>
		public int WeekRanking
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

		public int LastRanking
		{
			get;
			set;
		}

		//비접속 유저용 정보
		public int GuestCloverNum
		{
			get;
			set;
		}

		public int GuestBestPoint
		{
			get;
			set;
		}

		public int GuestBestDistance
		{
			get;
			set;
		}
	}
}
