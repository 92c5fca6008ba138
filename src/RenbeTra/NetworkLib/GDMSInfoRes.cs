/*
 * Parses server response bodies into typed objects, one class per response kind. Each constructor
 * walks packet.BODYDATA with a running offset i, reading fixed-width integers with BitConverter in
 * host byte order and advancing i by each field's width. The paged list responses share a 24-byte
 * prefix of a game ID and four 32-bit counts. They then read up to the stated number of fixed-size
 * records, stop early when too few bytes remain, and merge the records into dictionaries that the
 * caller owns and passes in. The single-record responses copy scalar fields into properties;
 * padding words are read and dropped, and a body shorter than the fields read makes BitConverter
 * throw.
 */
using System;
using System.Collections.Generic;
using RenbeTra.NetworkLib.Network;

namespace RenbeTra.NetworkLib
{
    //GDMS_BUDDY_REFLASH_RES
    internal class GDMSBuddyReflashRes
    {
        /// <summary>
        /// Merges one page of buddy records into FriendRankList, which is keyed by display name.
        /// Names not already present are skipped, so this only enriches existing entries and never
        /// adds new ones.
        /// </summary>
        public GDMSBuddyReflashRes( MakeResPacket packet , ref Dictionary<String, BuddyInfo> FriendRankList )
        {
            int     i = 0;
            Utility utility = new Utility();

            // Prefix layout: game ID at 0, page number at 8, total pages at 12, record count on
            // this page at 16 and overall total at 20.
            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            PageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalPageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            UserCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalUserCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;

            // UserCnt comes from the packet, so the remaining-length check is what keeps reads
            // inside the body; a 184-byte body holds the 24-byte prefix plus two 80-byte records,
            // so a third iteration breaks.
            for (int j = 0; j < UserCnt; j++)
            {
                // Each record is 80 bytes: an 8-byte game ID, a 64-byte name slot and two 32-bit
                // times.
                if (packet.BODYDATA.Length - i < 80)
                {
                    break;
                }

                UInt64 FriendGID = 0;
                String FriendName = String.Empty;
                UInt32 CloverGiftTime = 0;
                UInt32 StaminaRequestTime = 0;

                FriendGID = BitConverter.ToUInt64(packet.BODYDATA, i);      i+=8;
                // The 64-byte name slot goes through utility.GetRealDataByte and is decoded with
                // Encoding.Default, the platform's default code page, so matching FriendRankList
                // keys depends on that same decoding.
                FriendName = System.Text.Encoding.Default.GetString(utility.GetRealDataByte(packet.BODYDATA, i, 64) );         i+=64;
                CloverGiftTime = BitConverter.ToUInt32(packet.BODYDATA, i);	i+=4;
                StaminaRequestTime = BitConverter.ToUInt32(packet.BODYDATA, i);i+=4;

                // On a match, the entry takes the game ID and gift time, and SyncUser is set to
                // mark it as present in this response.
                if (FriendRankList.ContainsKey(FriendName))
                {
                    FriendRankList[FriendName].FriendGameID = FriendGID;
                    FriendRankList[FriendName].CloverGiftTime = CloverGiftTime;
                    FriendRankList[FriendName].SyncUser = true;
                }
            }
        }

        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 PageCnt
        {
            get;
            set;
        }

        public UInt32 TotalPageCnt
        {
            get;
            set;
        }

        /// <summary>
        /// The count sent by the server; fewer records may be applied if the body is short.
        /// </summary>
        public UInt32 UserCnt
        {
            get;
            set;
        }

        public UInt32 TotalUserCnt
        {
            get;
            set;
        }
    }

    //GDMS_RANK_INIT_INFO_RES
    internal class GDMSRankInitInfoRes
    {
        /// <summary>
        /// Body layout is an 8-byte game ID, a 32-bit value at 8 and a padding word at 12, so at
        /// least 16 bytes must be present or the last read throws.
        /// </summary>
        public GDMSRankInitInfoRes( MakeResPacket packet )
        {
            int     i = 0;
            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);;
            i += 8;
            uiRankInit = BitConverter.ToUInt32(packet.BODYDATA, i); ;
            i += 4;

            UInt32  Padding = BitConverter.ToUInt32(packet.BODYDATA, i);;
        }
        public UInt64 GameID
        {
            get;
            set;
        }
        public UInt32 uiRankInit
        {
            get;
            set;
        }
    }
    
    //GDMS_WEEK_RANK_LIST_RES
    //GDMS_INVITE_USER_RANK_LIST_RES  
    internal class GDMSRankListRes
    {
        /// <summary>
        /// Applies best scores to buddies for both response kinds named above. Records carry only
        /// game IDs, so GIDConvertList first maps ID to name, and FriendRankList then maps name to
        /// the entry.
        /// </summary>
        public GDMSRankListRes( MakeResPacket packet , ref Dictionary<String, BuddyInfo> FriendRankList , ref Dictionary<UInt64, String> GIDConvertList )
        {
            int     i = 0;

            // Same 24-byte page prefix as the buddy refresh response.
            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            PageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalPageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            UserCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalUserCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;

            // Records are 16 bytes, an 8-byte game ID and two 32-bit values; a 56-byte body holds
            // the prefix and two records.
            for (int j = 0; j < UserCnt; j++)
            {
                if (packet.BODYDATA.Length - i < 16)
                {
                    break;
                }

                UInt64 FriendGameID = 0;
                UInt32 BestPoint = 0;
                UInt32 BestDistance = 0;
                string FriendName = string.Empty;

                FriendGameID = BitConverter.ToUInt64(packet.BODYDATA, i);
                i += 8;
                BestPoint = BitConverter.ToUInt32(packet.BODYDATA, i);
                i += 4;
                BestDistance = BitConverter.ToUInt32(packet.BODYDATA, i);
                i += 4;

                // Both lookups must succeed; an ID with no name, or a name with no buddy entry, is
                // skipped without error.
                if (GIDConvertList.ContainsKey(FriendGameID))
                {
                    FriendName = GIDConvertList[FriendGameID];
                    if (FriendRankList.ContainsKey(FriendName))
                    {
                        FriendRankList[FriendName].WeekBestPoint = BestPoint;
                        FriendRankList[FriendName].WeekBestDistance = BestDistance;
                    }
                }
            }
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 PageCnt
        {
            get;
            set;
        }

        public UInt32 TotalPageCnt
        {
            get;
            set;
        }

        public UInt32 UserCnt
        {
            get;
            set;
        }

        public UInt32 TotalUserCnt
        {
            get;
            set;
        }
    }

    //GDMS_LAST_RANK_LIST_RES
    internal class GDMSLastRankListRes
    {
        /// <summary>
        /// Same layout and two-step lookup as the weekly list, but it writes the Last fields, so
        /// both sets of results live side by side in one BuddyInfo.
        /// </summary>
        public GDMSLastRankListRes( MakeResPacket packet , ref Dictionary<String, BuddyInfo> FriendRankList , ref Dictionary<UInt64, String> GIDConvertList )
        {
            int     i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            PageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalPageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            UserCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalUserCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;

            for (int j = 0; j < UserCnt; j++)
            {
                // Stops on a partial trailing record rather than reading past the body.
                if (packet.BODYDATA.Length - i < 16)
                {
                    break;
                }

                UInt64 FriendGameID = 0;
                UInt32 BestPoint = 0;
                UInt32 BestDistance = 0;
                string FriendName = string.Empty;

                FriendGameID = BitConverter.ToUInt64(packet.BODYDATA, i);
                i += 8;
                BestPoint = BitConverter.ToUInt32(packet.BODYDATA, i);
                i += 4;
                BestDistance = BitConverter.ToUInt32(packet.BODYDATA, i);
                i += 4;

                if (GIDConvertList.ContainsKey(FriendGameID))
                {
                    FriendName = GIDConvertList[FriendGameID];
                    if (FriendRankList.ContainsKey(FriendName))
                    {
                        FriendRankList[FriendName].LastBestPoint = BestPoint;
                        FriendRankList[FriendName].LastBestDistance = BestDistance;
                    }
                }
            }
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 PageCnt
        {
            get;
            set;
        }

        public UInt32 TotalPageCnt
        {
            get;
            set;
        }

        public UInt32 UserCnt
        {
            get;
            set;
        }

        public UInt32 TotalUserCnt
        {
            get;
            set;
        }
    }
    

    //GDMS_INVITE_REWARD_RES
    internal class GDMSInviteRewardRes
    {
        /// <summary>
        /// Game ID, then three 32-bit counts at 8, 12 and 16 and a padding word at 20, so the body
        /// must hold 24 bytes.
        /// </summary>
        public GDMSInviteRewardRes( MakeResPacket packet )
        {
            int     i = 0;
            UInt32 Padding = 0;
            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            GemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            Padding = BitConverter.ToUInt32(packet.BODYDATA, i);
        }

        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 CloverNum
        {
            get;
            set;
        }

        public UInt32 GemNum
        {
            get;
            set;
        }

        public UInt32 RubyNum
        {
            get;
            set;
        }
    }
    
    //GDMS_GIFT_NUM_RES
    internal class GDMSGiftNumRes
    {
        /// <summary>
        /// Game ID at 0, total at 8 and padding at 12; the padding read needs a 16-byte body.
        /// </summary>
        public GDMSGiftNumRes(MakeResPacket packet)
        {
            int i = 0;

            UInt32 Padding = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            TotalGiftNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            Padding = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 TotalGiftNum
        {
            get;
            set;
        }
    }

    //GDMS_GIFT_LIST_RES
    internal class GDMSGiftListRes
    {
        /// <summary>
        /// Collects gifts across pages into GiftList. Page 1 clears it and later pages add to it,
        /// so pages are expected in order starting from the first.
        /// </summary>
        public GDMSGiftListRes(MakeResPacket packet, ref Dictionary<String, GiftInfo> GiftList)
        {
            int i = 0;
            Utility utility = new Utility();

            // Same 24-byte page prefix, with the record count at 16.
            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            PageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalPageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            GiftCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalGiftCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;

            // Only PageCnt equal to 1 clears the list; any other page number appends to what is
            // there.
            if (PageCnt == 1)
            {
                GiftList.Clear();
            }

            for (int j = 0; j < GiftCnt; j++)
            {
               // Gift records are 88 bytes: an 8-byte sender ID, a 64-byte name slot, three 32-bit
               // values and a 32-bit padding word.
               if (packet.BODYDATA.Length - i < 88)
               {
                   break;
               }

               // A new GiftInfo per record, so stored entries are not shared between keys.
               GiftInfo gift = new GiftInfo();
               string GiftKey = String.Empty;
               UInt32  Padding = 0;

               gift.SendGameID = BitConverter.ToUInt64(packet.BODYDATA, i); i+=8;
               gift.SendUserName = System.Text.Encoding.Default.GetString(utility.GetRealDataByte(packet.BODYDATA, i, 64));        i+=64;
               gift.SendTime = BitConverter.ToUInt32(packet.BODYDATA, i);	i+=4;
               gift.ItemID = BitConverter.ToUInt32(packet.BODYDATA, i);	i+=4;
               gift.ItemValue = BitConverter.ToUInt32(packet.BODYDATA, i);i+=4;
               Padding = BitConverter.ToUInt32(packet.BODYDATA, i); i += 4;

               // The key joins receiver ID, sender ID and send time, so 7, 42 and 1000 give
               // "7-42-1000". A record with the same three values replaces the earlier one instead
               // of adding a duplicate.
               GiftKey = String.Format("{0}-{1}-{2}", GameID, gift.SendGameID, gift.SendTime);

               GiftList[GiftKey] = gift;
            }
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 PageCnt
        {
            get;
            set;
        }

        public UInt32 TotalPageCnt
        {
            get;
            set;
        }

        public UInt32 GiftCnt
        {
            get;
            set;
        }

        public UInt32 TotalGiftCnt
        {
            get;
            set;
        }
    }

    //GDMS_GIFT_SEND_RES
    internal class GDMSGiftSendRes
    {
        /// <summary>
        /// Two 8-byte IDs, the gift time at 16 and padding at 20; a body under 24 bytes throws on
        /// the padding read.
        /// </summary>
        public GDMSGiftSendRes(MakeResPacket packet)
        {
            int i = 0;

            UInt32 Padding = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            RevGameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CloverGiftTime = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            Padding = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt64 RevGameID
        {
            get;
            set;
        }

        public UInt32 CloverGiftTime
        {
            get;
            set;
        }
    }

    //GDMS_GIFT_RECV_RES
    internal class GDMSGiftRecvRes
    {
        /// <summary>
        /// Offsets are game ID 0, sender ID 8, send time 16, item ID 20, item value 24, padding 28,
        /// clover count 32 and total gifts 36, so 40 bytes are read.
        /// </summary>
        public GDMSGiftRecvRes(MakeResPacket packet)
        {
            int i = 0;
            UInt32 Padding = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            SendGameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            SendTime = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            ItemID = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            ItemValue = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            Padding  = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalGiftNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt64 SendGameID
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

        public UInt32 CloverNum
        {
            get;
            set;
        }

        public UInt32 TotalGiftNum
        {
            get;
            set;
        }
    }

    //GDMS_GIFT_ALL_RECV_RES
    internal class GDMSGiftAllRecvRes
    {
        /// <summary>
        /// Game ID, clover count at 8 and total at 12, with no padding word: 16 bytes read.
        /// </summary>
        public GDMSGiftAllRecvRes(MakeResPacket packet)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalGiftNum = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 CloverNum
        {
            get;
            set;
        }

        public UInt32 TotalGiftNum
        {
            get;
            set;
        }
    }

    //GDMS_EVENT_REWARD_RES
    internal class GDMSEventRewardRes
    {
        /// <summary>
        /// Game ID, then four 32-bit values at 8, 12, 16 and 20, with no padding word: 24 bytes
        /// read.
        /// </summary>
        public GDMSEventRewardRes(MakeResPacket packet)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            EventFlag = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            GemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 EventFlag
        {
            get;
            set;
        }

        public UInt32 CloverNum
        {
            get;
            set;
        }

        public UInt32 GemNum
        {
            get;
            set;
        }

        public UInt32 RubyNum
        {
            get;
            set;
        }
    }

    //GDMS_COIN_BUY_RES
    internal class GDMSCloverBuyRes
    {
        /// <summary>
        /// The padding word sits between the clover and gem counts at 12, so GemNum is read from 16
        /// and RubyNum from 20, for 24 bytes in all.
        /// </summary>
        public GDMSCloverBuyRes(MakeResPacket packet)
        {
            int i = 0;

            UInt32 Padding = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            Padding = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            GemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 CloverNum
        {
            get;
            set;
        }

        public UInt32 GemNum
        {
            get;
            set;
        }

        public UInt32 RubyNum
        {
            get;
            set;
        }
    }

    //GDMS_COIN_USE_RES
    internal class GDMSCloverUseRes
    {
        /// <summary>
        /// Game ID, clover count at 8 and recover time at 12: 16 bytes read.
        /// </summary>
        public GDMSCloverUseRes(MakeResPacket packet)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            CloverRecoverTime = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 CloverNum
        {
            get;
            set;
        }

        public UInt32 CloverRecoverTime
        {
            get;
            set;
        }
    }

    //GDMS_COIN_ADD_RES
    internal class GDMSCloverAddRes
    {
        /// <summary>
        /// Same 16-byte layout as the clover use response, parsed into its own type.
        /// </summary>
        public GDMSCloverAddRes(MakeResPacket packet)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            CloverRecoverTime = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 CloverNum
        {
            get;
            set;
        }

        public UInt32 CloverRecoverTime
        {
            get;
            set;
        }
    }

    //GDMS_GEM_ADD_RES
    internal class GDMSGemAddRes
    {
        /// <summary>
        /// Game ID, then two 32-bit gem values at 8 and 12: 16 bytes read.
        /// </summary>
        public GDMSGemAddRes(MakeResPacket packet)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            AddGemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            GemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 AddGemNum
        {
            get;
            set;
        }
        public UInt32 GemNum
        {
            get;
            set;
        }
    }

    //GDMS_RUBY_BUY_RES
    internal class GDMSRubyBuyRes
    {
        /// <summary>
        /// Three fixed-width text slots follow the game ID: 16 bytes at 8, 32 at 24 and 32 at 56.
        /// Each slot goes through GetRealDataByte and Encoding.Default. The numbers then start at
        /// 88: BuyCharge at 88, BuyRubyNum at 92, RubyNum at 96 and padding at 100, so 104 bytes
        /// are read.
        /// </summary>
        public GDMSRubyBuyRes(MakeResPacket packet)
        {
            int i = 0;
            Utility utility = new Utility();

            UInt32 Padding = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            UserMDN = System.Text.Encoding.Default.GetString(utility.GetRealDataByte(packet.BODYDATA, i,16));
            i += 16;
            AID = System.Text.Encoding.Default.GetString(utility.GetRealDataByte(packet.BODYDATA, i, 32));
            i += 32;
            PID = System.Text.Encoding.Default.GetString(utility.GetRealDataByte(packet.BODYDATA, i, 32));
            i += 32;
            BuyCharge = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            BuyRubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            Padding = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public String UserMDN
        {
            get;
            set;
        }

        public String AID
        {
            get;
            set;
        }

        public String PID
        {
            get;
            set;
        }

        public UInt32 BuyCharge
        {
            get;
            set;
        }

        public UInt32 BuyRubyNum
        {
            get;
            set;
        }

        public UInt32 RubyNum
        {
            get;
            set;
        }
    }

    //GDMS_CHAR_BUY_RES
    internal class GDMSCharBuyRes
    {
        /// <summary>
        /// Game ID and character ID take 12 bytes and the five 16-bit levels 10 more. A 16-bit
        /// padding word at 22 places the gem and ruby counts at 24 and 28, for 32 bytes read.
        /// </summary>
        public GDMSCharBuyRes(MakeResPacket packet)
        {
            int i = 0;
            UInt16 Padding = 0;
            
            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CharID = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            SprinterLevel = BitConverter.ToUInt16(packet.BODYDATA, i);  i += 2;
            TaichiLevel   = BitConverter.ToUInt16(packet.BODYDATA, i);  i += 2;
            GinsengLevel  = BitConverter.ToUInt16(packet.BODYDATA, i);  i += 2;
            StrikeLevel    = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;
            TaoistLevel     = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;

            Padding = BitConverter.ToUInt16(packet.BODYDATA, i);        i += 2;

            GemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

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

        public UInt32 GemNum
        {
            get;
            set;
        }

        public UInt32 RubyNum
        {
            get;
            set;
        }
    }

    //GDMS_SKILL_UPGRADE_RES
    internal class GDMSSkillUpgradeRes
    {
        /// <summary>
        /// Same 32-byte layout as the character purchase response.
        /// </summary>
        public GDMSSkillUpgradeRes(MakeResPacket packet)
        {
            int i = 0;
            UInt16 Padding = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            CharID = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            SprinterLevel = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;
            TaichiLevel = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;
            GinsengLevel = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;
            StrikeLevel = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;
            TaoistLevel = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;

            Padding = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;

            GemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
        }
        public UInt64 GameID
        {
            get;
            set;
        }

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

        public UInt32 GemNum
        {
            get;
            set;
        }

        public UInt32 RubyNum
        {
            get;
            set;
        }
    }

    //GDMS_ITEM_BUY_RES
    internal class GDMSItemBuyRes
    {
        /// <summary>
        /// Game ID, then four 32-bit values at 8, 12, 16 and 20: 24 bytes read.
        /// </summary>
        public GDMSItemBuyRes(MakeResPacket packet)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            ItemID = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            ItemValue = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            GemNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
        }
        public UInt64 GameID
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

        public UInt32 GemNum
        {
            get;
            set;
        }

        public UInt32 RubyNum
        {
            get;
            set;
        }
    }

    //GDMS_CHAR_LIST_RES
    internal class GDMSCharListRes
    {
        /// <summary>
        /// Same page handling as the gift list: page 1 clears CharList, then records are stored by
        /// character ID.
        /// </summary>
        public GDMSCharListRes(MakeResPacket packet, ref Dictionary<UInt32, CharInfo> CharList)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            PageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalPageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            CharCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalCharCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;

            if (PageCnt == 1)
            {
                CharList.Clear();
            }

            for (int j = 0; j < CharCnt; j++)
            {
                // Character records are 16 bytes: a 32-bit ID, five 16-bit levels and a 16-bit
                // padding word.
                if (packet.BODYDATA.Length - i < 16)
                {
                    break;
                }

                CharInfo cInfo = new CharInfo();
                UInt16 Padding = 0;

                cInfo.CharID = BitConverter.ToUInt32(packet.BODYDATA, i);
                i += 4;
                cInfo.SprinterLevel = BitConverter.ToUInt16(packet.BODYDATA, i);    i += 2;
                cInfo.TaichiLevel   = BitConverter.ToUInt16(packet.BODYDATA, i);    i += 2;
                cInfo.GinsengLevel = BitConverter.ToUInt16(packet.BODYDATA, i);     i += 2;
                cInfo.StrikeLevel = BitConverter.ToUInt16(packet.BODYDATA, i);      i += 2;
                cInfo.TaoistLevel = BitConverter.ToUInt16(packet.BODYDATA, i);      i += 2;

                Padding = BitConverter.ToUInt16(packet.BODYDATA, i); i += 2;

                // Indexer assignment adds or replaces, so a repeated character ID keeps only the
                // last record seen.
                CharList[cInfo.CharID] = cInfo;
            }
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 PageCnt
        {
            get;
            set;
        }

        public UInt32 TotalPageCnt
        {
            get;
            set;
        }

        public UInt32 CharCnt
        {
            get;
            set;
        }

        public UInt32 TotalCharCnt
        {
            get;
            set;
        }
    }

    //GDMS_ITEM_LIST_RES
    internal class GDMSItemListRes
    {
        /// <summary>
        /// Follows the character list pattern, with ItemList keyed by item ID and records of 8
        /// bytes: a 32-bit ID and a 4-byte value slot.
        /// </summary>
        public GDMSItemListRes(MakeResPacket packet, ref Dictionary<UInt32, ItemInfo> ItemList)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            PageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalPageCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            ItemCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            TotalItemCnt = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;

            // As with the other lists, only the first page empties the collection.
            if (PageCnt == 1)
            {
                ItemList.Clear();
            }

            for (int j = 0; j < ItemCnt; j++)
            {
                if (packet.BODYDATA.Length - i < 8)
                {
                    break;
                }

                ItemInfo iInfo = new ItemInfo();
                
                iInfo.ItemID = BitConverter.ToUInt32(packet.BODYDATA, i);
                i += 4;
                iInfo.ItemValue = BitConverter.ToUInt16(packet.BODYDATA, i);
                i += 4;

                // A repeated item ID replaces the earlier entry.
                ItemList[iInfo.ItemID] = iInfo;
            }
        }
        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 PageCnt
        {
            get;
            set;
        }

        public UInt32 TotalPageCnt
        {
            get;
            set;
        }

        public UInt32 ItemCnt
        {
            get;
            set;
        }

        public UInt32 TotalItemCnt
        {
            get;
            set;
        }

    }

    //GDMS_CHAR_SELECT_RES
    internal class GDMSCharSelectRes
    {
        /// <summary>
        /// Game ID, selected character ID at 8 and padding at 12; the padding read needs 16 bytes.
        /// </summary>
        public GDMSCharSelectRes(MakeResPacket packet)
        {
            int i = 0;
            UInt32 Padding = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            SelectCharID = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            Padding = BitConverter.ToUInt32(packet.BODYDATA, i);
        }


        public UInt64 GameID
        {
            get;
            set;
        }

        public UInt32 SelectCharID
        {
            get;
            set;
        }
    }

    //GDMS_COIN_BUFF_USE_RES
    internal class GDMSItemUseRes
    {
        /// <summary>
        /// Game ID, then two 32-bit values at 8 and 12, with no padding word: 16 bytes read.
        /// </summary>
        public GDMSItemUseRes(MakeResPacket packet)
        {
            int i = 0;

            GameID = BitConverter.ToUInt64(packet.BODYDATA, i);
            i += 8;
            ItemID = BitConverter.ToUInt32(packet.BODYDATA, i);
            i += 4;
            ItemValue = BitConverter.ToUInt32(packet.BODYDATA, i);
        }

        public UInt64 GameID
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
}
