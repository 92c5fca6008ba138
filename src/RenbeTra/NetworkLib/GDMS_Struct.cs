/*
 * Response decoders. Each constructor walks packet.BODYDATA from offset 0 with a running cursor,
 * reading fixed-width fields via BitConverter and advancing the cursor by each field's size. The
 * field order and widths are the message layout, so a field can't be moved or resized here unless
 * the sender changes in step. BitConverter reads in the machine's byte order, and nothing checks
 * the body length: a body shorter than the layout makes a read throw ArgumentException or
 * ArgumentOutOfRangeException. The decoded values are exposed as settable properties.
 */
using System;
using RenbeTra.NetworkLib.Network;

#region GDMSServer 수신 구조체 정의

//#####################################################
//로그인 응답 GDMS_LOGIN_RES
namespace RenbeTra.NetworkLib
{
    public class GDMSLoginRes
    {
        /// <summary>
        /// The body layout is 32 bytes: the key halves at 0 and 8, StartSerial at 16, a two-byte
        /// field at 18, RemainRankInitTime at 20 and GameID at 24.
        /// </summary>
        public GDMSLoginRes(MakeResPacket packet)
        {
            int iMsgPos = 0;
            ushort usTemp;

            NewPubEncyKey1 = BitConverter.ToInt64(packet.BODYDATA, iMsgPos);
            iMsgPos += 8;                        
            NewPubEncyKey2 = BitConverter.ToInt64(packet.BODYDATA, iMsgPos);
            iMsgPos += 8;                        
            StartSerial    = BitConverter.ToUInt16(packet.BODYDATA, iMsgPos);
            iMsgPos += 2;                        
            // The field at offset 18 is not exposed, but the cursor still moves past it so
            // RemainRankInitTime is read from 20.
            usTemp = BitConverter.ToUInt16(packet.BODYDATA, iMsgPos);
            iMsgPos += 2;
            RemainRankInitTime = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            GameID = BitConverter.ToUInt64(packet.BODYDATA, iMsgPos);
            iMsgPos += 8;
        }

        public Int64 NewPubEncyKey1
        {
            get;
            set;
        }

        public Int64 NewPubEncyKey2
        {
            get;
            set;
        }

        public UInt16 StartSerial
        {
            get;
            set;
        }

        public UInt32 RemainRankInitTime
        {
            get;
            set;
        }

        public UInt64 GameID
        {
            get;
            set;
        }
    }
}

//#####################################################
//마이정보조회 응답 GDMS_USER_INFO_RES
namespace RenbeTra.NetworkLib
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly, unlike the public
    /// GDMSLoginRes.
    /// </summary>
    class GDMSUserInfoRes
    {
        /// <summary>
        /// The body layout totals 112 bytes: GameID at 0, the user ID at 8, then ten four-byte
        /// unsigned values from offset 72 in the order below.
        /// </summary>
        public GDMSUserInfoRes(MakeResPacket packet)
        {
            int        iMsgPos = 0;
            Utility    cUtil   = new Utility();
            
            //사용자 GameID (64)
            GameID = BitConverter.ToUInt64(packet.BODYDATA, iMsgPos);
            iMsgPos += 8;
            //사용자 ID (64)
            UserID = System.Text.Encoding.Default.GetString(cUtil.GetRealDataByte(packet.BODYDATA, iMsgPos, (DEFINE.USERID_MAX + 1) * 2));
            // The user ID takes a fixed (USERID_MAX + 1) * 2 bytes whatever its text length; with
            // USERID_MAX at 31 that is 64 bytes, so CloverNum starts at 72. The text is decoded
            // with Encoding.Default, which depends on the platform.
            iMsgPos += (DEFINE.USERID_MAX + 1) * 2;
            //사용자 클로버 개수 (4)
            CloverNum = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //사용자 젬 개수 (4)
            GemNum = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //사용자 루비 개수 (4)
            RubyNum = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //선택 캐릭터 ID (4)
            SelectCharID = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //클로버 회복 시간 (4)
            CloverRecoverTime = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //이벤트 진행 중 스테이지 (4)
            EventFlag = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //역대 최고 최고 점수 (4)
            TotalBestPoint = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //역대 최고 최고 거리 (4)
            TotalBestDistance = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //주간 랭킹 최고 점수 (4)
            WeekBestPoint = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //주간 랭킹 최고 거리 (4)
            WeekBestDistance = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
        }

        public UInt64 GameID
        {
            get;
            set;
        }

        public string UserID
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

        public UInt32 SelectCharID
        {
            get;
            set;
        }

        public UInt32 CloverRecoverTime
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
    }
}

//#####################################################
//플레이 기록 갱신 응답 GDMS_RECORD_REFLASH_RES
namespace RenbeTra.NetworkLib
{
    class GDMSRecordReflashRes
    {
        /// <summary>
        /// The body layout totals 24 bytes: GameID at 0, the all-time best point and distance at 8
        /// and 12, and the week best point and distance at 16 and 20.
        /// </summary>
        public GDMSRecordReflashRes(MakeResPacket packet)
        {
            int iMsgPos = 0;
            //사용자 GameID (64)
            GameID = BitConverter.ToUInt64(packet.BODYDATA, iMsgPos);
            iMsgPos += 8;
            //역대 최고 최고 점수 (4)
            TotalBestPoint = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //역대 최고 최고 거리 (4)
            TotalBestDistance = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //주간 랭킹 최고 점수 (4)
            WeekBestPoint = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
            //주간 랭킹 최고 거리 (4)
            WeekBestDistance = BitConverter.ToUInt32(packet.BODYDATA, iMsgPos);
            iMsgPos += 4;
        }

        public UInt64 GameID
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
    }
}
#endregion
