using System;
using System.Net.Sockets;
using UnityEngine;
using System.Collections;
using NetBadukLib;
using RenbeTra.NetworkLib;
using RenbeTra.NetworkLib.Network;
using System.Collections.Generic;
using System.Diagnostics;

using Debug = UnityEngine.Debug;

public class GlobalData
{
    #region CONSTELE
    private string[] m_ServerIP = { "203.0.113.10" };
    private ushort[] m_ServerPort = { 18581, 18582, 18583, 18584, 18585, 18586, 18587, 18588, 18589, 18590 };
	private int m_SocketTimeout = 10000;
    public float MENU_Clover_RegenTime = 7.0f * 60.0f;
	#endregion
	
	#region VARIABLE
    public delegate void DeleErrFunc(uint uiError);
	
    public static readonly GlobalData _GData;
    private bool m_ServerAccess;
    private bool m_AppQuit;
    private bool m_DoPause;
    private bool m_SinglePlay;
    private MyInfo m_MyInfo;
    private Dictionary<string, BuddyInfo> m_FriendRankList;
    private Dictionary<string, BuddyInfo> m_FriendInviteList;
    private Dictionary<ulong, string> m_GIDConvertList;
    private Dictionary<uint, CharInfo> m_CharList;
    private Dictionary<uint, ItemInfo> m_ItemList;
    private Dictionary<string, GiftInfo> m_GiftList;
    private ArrayList m_RankList;
    private ArrayList m_LastRankList;
    private Hashtable m_ErrCodeList;
    private Queue m_MsgQueue;
    private NetworkReachability m_NetType;
    private RenbeTra.NetworkLib.Network.GSTATUS m_GStatus;
    private uint m_last_getUTC;
    private uint m_curr_getUTC;
    public DeleErrFunc dele_err_func;
	#endregion

	#region INITIALIZE
    private GlobalData()
    {
        m_MyInfo = new MyInfo();
        m_FriendRankList = new Dictionary<string, BuddyInfo>();
        m_FriendInviteList = new Dictionary<string, BuddyInfo>();
        m_GIDConvertList = new Dictionary<ulong, string>();
        m_CharList = new Dictionary<uint, CharInfo>();
        m_ItemList = new Dictionary<uint, ItemInfo>();
        m_GiftList = new Dictionary<string, GiftInfo>();
        m_RankList = new ArrayList();
        m_LastRankList = new ArrayList();
        m_ErrCodeList = new Hashtable();
        m_MsgQueue = new Queue();

        InitErrCode();

        m_AppQuit = false;
        m_DoPause = false;
        m_ServerAccess = false;
        m_SinglePlay = false;
        m_NetType = Application.internetReachability;
        m_GStatus = RenbeTra.NetworkLib.Network.GSTATUS.NONE;
    }
    static GlobalData()
    {
#if UNITY_EDITOR
        UnityEngine.Debug.Log("GlobalData()");
#endif

        _GData = new GlobalData();
        if (_GData != null)
        {
            _GData.GetCurrUTC();
        }
        else
        {
            Debug.LogError("Couldn't Get GlobalData!!");
        }

        CloverRequestTimer.GetShared();
    }
	#endregion

	#region PROPERTY
    public uint GetCurrUTC()
    {
            try {
                  DateTime dte1970 = new DateTime ( 1970, 1, 1, 0, 0, 0, 0 );
                  DateTime dteNow = DateTime.Now;
                  m_curr_getUTC = (uint)(dteNow- dte1970.ToLocalTime ()).TotalSeconds;
                  return m_curr_getUTC;
            } catch (Exception){
                  Debug.LogWarning("GetCurrTime have error! GetCurTime");
                  return 0;
            }
    }

    public float UTCdelta
    {
          get
          {
                  GetCurrUTC();
                 float delta = (float)m_curr_getUTC - MyInfo.CloverRecoverTime;
                 if ( delta < 0)
                 {
                         Debug.LogWarning("UTC Interval have error!!");
                         return 0f;
                 }    
                 return delta;        
          }
    }

    public static GlobalData GetInstance()
    {
        return _GData;
    }
    
    public bool ServerAccess
    {
        get { return m_ServerAccess; }
    }

    public bool AppQuit
    {
        set { m_AppQuit = value; }
        get { return m_AppQuit; }
    }

    public bool DoPause
    {
        set { m_DoPause = value; }
        get { return m_DoPause; }
    }

    public bool SinglePlay
    {
        set { m_SinglePlay = value; }
        get { return m_SinglePlay; }
    }
    
    public RenbeTra.NetworkLib.Network.GSTATUS GStatus
    {
        get { return m_GStatus; }
        set { m_GStatus = value; }
    }

    public MyInfo MyInfo
    {
        get { return m_MyInfo; }
    }

    public Dictionary<string, BuddyInfo> FriendRankList
    {
        set { m_FriendRankList = value; }
        get { return m_FriendRankList; }
    }

    public Dictionary<string, BuddyInfo> FriendInviteList
    {
        set { m_FriendInviteList = value; }
        get { return m_FriendInviteList; }
    }

    public Dictionary<ulong, string> GIDConvertList
    {
        set { m_GIDConvertList = value; }
        get { return m_GIDConvertList; }
    }

    public Dictionary<uint, CharInfo> CharList
    {
        set { m_CharList = value; }
        get { return m_CharList; }
    }

    public Dictionary<uint, ItemInfo> ItemList
    {
        set { m_ItemList = value; }
        get { return m_ItemList; }
    }

    public Dictionary<string, GiftInfo> GiftList
    {
        set { m_GiftList = value; }
        get { return m_GiftList; }
    }

    public ArrayList RankList
    {
        get { return m_RankList; }
    }

    public ArrayList LastRankList
    {
        get { return m_LastRankList; }
    }

    public Queue MsgQueue
    {
        get { return m_MsgQueue; }
    }
	#endregion
	
	#region OTHERS
    public void LoadSingleInfo()
    {
        m_MyInfo.GuestCloverNum = PlayerPrefs.GetInt("GuestCloverNum", 5);
        m_MyInfo.GuestBestPoint = PlayerPrefs.GetInt("GuestBestPoint", 0);
        m_MyInfo.GuestBestDistance = PlayerPrefs.GetInt("GuestBestDistance", 0);
    }

    public void SaveGuestCloverNum()
    {
        PlayerPrefs.SetInt("GuestCloverNum", m_MyInfo.GuestCloverNum);
    }

    public void SaveGusetRecordInfo()
    {
        PlayerPrefs.SetInt("GuestBestPoint", m_MyInfo.GuestBestPoint);
        PlayerPrefs.SetInt("GuestBestDistance", m_MyInfo.GuestBestDistance);
    }

    public bool NetworkInitialize()
    {
        NeoInterface neo = NeoInterface.Instance;

        neo.Initialize(Environment.GetEnvironmentVariable("GAME_SERVER_IP") ?? m_ServerIP[0], m_ServerPort[UnityEngine.Random.Range(0, 9)], m_SocketTimeout);
        neo.GetClientNetMgrInstance().UIRecvPacketHandler = RecvPacketCallBackFunc;
        neo.GetClientNetMgrInstance().UIRecvErrHandler = ErrorCallBackFunc;
        m_NetType = Application.internetReachability;
        m_ServerAccess = true;

        return true;
    }

    public void NetworkUninitialize()
    {
        NeoInterface neo = NeoInterface.Instance;

        neo.Uninitialize();
        m_ServerAccess = false;
    }

    public void CheckNetState()
    {
        NeoInterface neo = NeoInterface.Instance;
        NetworkReachability currReach = Application.internetReachability;

        if (m_NetType != currReach)
        {
            m_NetType = currReach;
            neo.SocketClose();
        }
        else if (neo.ClientDisconnected())
        {
            neo.SocketClose();
        }
    }

    private uint RecvPacketCallBackFunc(RenbeTra.NetworkLib.Network.MakeResPacket packet)
    {
        if (m_MsgQueue != null)
        {
            m_MsgQueue.Enqueue(packet);
        }

        return 0;
    }

    private void ErrorCallBackFunc(uint uiError)
    {
        if (dele_err_func != null)
        {
            dele_err_func(uiError);
        }
    }

    private void InitErrCode()
    {
        if (m_ErrCodeList != null)
        {
            m_ErrCodeList.Clear();

            m_ErrCodeList[8001] = "클로버가 부족합니다.";
            m_ErrCodeList[8002] = "잼이 부족합니다.";
            m_ErrCodeList[8003] = "루비가 부족합니다.";
            m_ErrCodeList[8004] = "아이템이 부족합니다.";
            m_ErrCodeList[8005] = "클로버 자동생성 시간 오류입니다.";
            m_ErrCodeList[8006] = "이미 보유하고 계신 캐릭터입니다.";
            m_ErrCodeList[8007] = "보유하지 않은 캐릭터입니다.";
            m_ErrCodeList[8008] = "보유하지 않은 아이템입니다.";
            m_ErrCodeList[8009] = "등록되지 않은 스킬입니다.";
            m_ErrCodeList[8010] = "게임에 등록되지 않은 친구가 있습니다.";
            m_ErrCodeList[8011] = "친구의 선물함이 FULL 입니다.";
            m_ErrCodeList[8012] = "이미 보상 받은 이벤트입니다.";
            m_ErrCodeList[8013] = "DataBase 처리 실패 !!!";
            m_ErrCodeList[8014] = "클로버가 5개로 자동 생성되지 않습니다.";
            m_ErrCodeList[8015] = "잘못된 메시지를 요청했습니다.";
        }
    }

    public int ProcessErrResult(ushort usSvcID, ushort usMsgID, int iResult)
    {
        string strErrCode = string.Empty;
        int iRet = (int)ERR.SUCCESS;

        if (m_ErrCodeList != null)
        {
            strErrCode = (string)m_ErrCodeList[iResult];
        }

        return iRet;
    }

    public int Dispatcher(RenbeTra.NetworkLib.Network.MakeResPacket packet)
    {
        NeoInterface neo = NeoInterface.Instance;
        int ret = (int)Define.BAN_TYPE.NONE;    
        
        int result = packet.RESULT;

        if (result != (int)ERR.SUCCESS)
        {
            return (int)Define.BAN_TYPE.UNKNOWN_ERROR;
        }

        switch ((SID)packet.SVCID)
        {
            case SID.C2GDMS:
                switch ((C2GDMS_MID)packet.MSGID)
                {
                    //[req/res]
                    case C2GDMS_MID.LOGIN_RES:
                        {
                            GDMSLoginRes gdmsLoginRes = new GDMSLoginRes(packet);

                            MyInfo.GameID = gdmsLoginRes.GameID;
                            MyInfo.RemainRankInitTime = gdmsLoginRes.RemainRankInitTime;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.USERINFO_RES:
                        {
                            GDMSUserInfoRes gdmsUserInfoRes = new GDMSUserInfoRes(packet);

                            MyInfo.GameID = gdmsUserInfoRes.GameID;
                            MyInfo.CloverNum = gdmsUserInfoRes.CloverNum;
                            MyInfo.GemNum = gdmsUserInfoRes.GemNum;
                            MyInfo.RubyNum = gdmsUserInfoRes.RubyNum;
                            MyInfo.SelectCharID = gdmsUserInfoRes.SelectCharID;
                            MyInfo.CloverRecoverTime = gdmsUserInfoRes.CloverRecoverTime;
                            MyInfo.EventFlag = gdmsUserInfoRes.EventFlag;
                            MyInfo.TotalBestPoint = gdmsUserInfoRes.TotalBestPoint;
                            MyInfo.TotalBestDistance = gdmsUserInfoRes.TotalBestDistance;
                            MyInfo.WeekBestPoint = gdmsUserInfoRes.WeekBestPoint;
                            MyInfo.WeekBestDistance = gdmsUserInfoRes.WeekBestDistance;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.RECORDREFLASH_RES:
                        {
                            GDMSRecordReflashRes gdmsRecordReflashRes = new GDMSRecordReflashRes(packet);

                            MyInfo.TotalBestPoint = gdmsRecordReflashRes.TotalBestPoint;
                            MyInfo.TotalBestDistance = gdmsRecordReflashRes.TotalBestDistance;
                            MyInfo.WeekBestPoint = gdmsRecordReflashRes.WeekBestPoint;
                            MyInfo.WeekBestDistance = gdmsRecordReflashRes.WeekBestDistance;
                        }
                        break;

                    //[req/res]
                    case C2GDMS_MID.CLOVERBUY_RES:
                        {
                            GDMSCloverBuyRes gdmsCloverBuyRes = new GDMSCloverBuyRes(packet);

                            MyInfo.CloverNum = gdmsCloverBuyRes.CloverNum;
                            MyInfo.GemNum = gdmsCloverBuyRes.GemNum;
                            MyInfo.RubyNum = gdmsCloverBuyRes.RubyNum;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.CLOVERUSE_RES:
                        {
                            GDMSCloverUseRes gdmsCloverUseRes = new GDMSCloverUseRes(packet);

                            MyInfo.CloverNum = gdmsCloverUseRes.CloverNum;
                            if (gdmsCloverUseRes.CloverRecoverTime > 0)
                            {
                                MyInfo.CloverRecoverTime = gdmsCloverUseRes.CloverRecoverTime;
                            }
                        }
                        break;

                    //[req/res]
                    case C2GDMS_MID.CLOVERADD_RES:
                        {
                            GDMSCloverAddRes gdmsCloverAddRes = new GDMSCloverAddRes(packet);

                            if ( (int)ERR.SUCCESS == packet.RESULT)
                            {
                                MyInfo.CloverNum = gdmsCloverAddRes.CloverNum;
                                MyInfo.CloverRecoverTime = gdmsCloverAddRes.CloverRecoverTime;
                            }
                        }
                        break;

                    //[req/res]
                    case C2GDMS_MID.GEMADD_RES:
                        {
                            GDMSGemAddRes gdmsGemAddRes = new GDMSGemAddRes(packet);

                            MyInfo.GemNum = gdmsGemAddRes.GemNum;
                        }
                        break;

                    //[req/res]
                    case C2GDMS_MID.RUBYBUY_RES:
                        {
                            GDMSRubyBuyRes gdmsRubyBuyRes = new GDMSRubyBuyRes(packet);

                            MyInfo.RubyNum = gdmsRubyBuyRes.RubyNum;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.CHARBUY_RES:
                        {
                            GDMSCharBuyRes gdmsCharBuyRes = new GDMSCharBuyRes(packet);

                            CharInfo info = new CharInfo();
                            info.CharID = gdmsCharBuyRes.CharID;
                            info.SprinterLevel = gdmsCharBuyRes.SprinterLevel;
                            info.TaichiLevel = gdmsCharBuyRes.TaichiLevel;
                            info.GinsengLevel = gdmsCharBuyRes.GinsengLevel;
                            info.StrikeLevel = gdmsCharBuyRes.StrikeLevel;
                            info.TaoistLevel = gdmsCharBuyRes.TaoistLevel;

                            CharList[gdmsCharBuyRes.CharID] = info;
                            MyInfo.GemNum = gdmsCharBuyRes.GemNum;
                            MyInfo.RubyNum = gdmsCharBuyRes.RubyNum;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.SKILLUPGRADE_RES:
                        {
                            GDMSSkillUpgradeRes gdmsSkillUpgradeRes = new GDMSSkillUpgradeRes(packet);

                            if (CharList.ContainsKey(gdmsSkillUpgradeRes.CharID))
                            {
                                CharList[gdmsSkillUpgradeRes.CharID].SprinterLevel = gdmsSkillUpgradeRes.SprinterLevel;
                                CharList[gdmsSkillUpgradeRes.CharID].TaichiLevel = gdmsSkillUpgradeRes.TaichiLevel;
                                CharList[gdmsSkillUpgradeRes.CharID].GinsengLevel = gdmsSkillUpgradeRes.GinsengLevel;
                                CharList[gdmsSkillUpgradeRes.CharID].StrikeLevel = gdmsSkillUpgradeRes.StrikeLevel;
                                CharList[gdmsSkillUpgradeRes.CharID].TaoistLevel = gdmsSkillUpgradeRes.TaoistLevel;
                            }

                            MyInfo.GemNum = gdmsSkillUpgradeRes.GemNum;
                            MyInfo.RubyNum = gdmsSkillUpgradeRes.RubyNum;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.ITEMBUY_RES:
                        {
                            GDMSItemBuyRes gdmsItemBuyRes = new GDMSItemBuyRes(packet);

                            ItemInfo info = new ItemInfo();
                            info.ItemID = gdmsItemBuyRes.ItemID;
                            info.ItemValue = gdmsItemBuyRes.ItemValue;

                            ItemList[gdmsItemBuyRes.ItemID] = info;
                            MyInfo.GemNum = gdmsItemBuyRes.GemNum;
                            MyInfo.RubyNum = gdmsItemBuyRes.RubyNum;

                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.CHARLIST_RES:
                        {
                            GDMSCharListRes gdmsCharListRes = new GDMSCharListRes(packet, ref m_CharList);

                            if (gdmsCharListRes.PageCnt == gdmsCharListRes.TotalPageCnt)
                            {
                            }
                            else
                            {
                                ret = (int)Define.BAN_TYPE.PARTICIAL_RECEIVED;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.ITEMLIST_RES:
                        {
                            GDMSItemListRes gdmsItemListRes = new GDMSItemListRes(packet, ref m_ItemList);

                            if (gdmsItemListRes.PageCnt == gdmsItemListRes.TotalPageCnt)
                            {
                            }
                            else
                            {
                                ret = (int)Define.BAN_TYPE.PARTICIAL_RECEIVED;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.CHARSELECT_RES:
                        {
                            GDMSCharSelectRes gdmsCharSelectRes = new GDMSCharSelectRes(packet);

                            if (CharList.ContainsKey(gdmsCharSelectRes.SelectCharID))
                            {
                                MyInfo.SelectCharID = gdmsCharSelectRes.SelectCharID;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.ITEMUSE_RES:
                        {
                            GDMSItemUseRes gdmsItemUseRes = new GDMSItemUseRes(packet);

                            if (ItemList.ContainsKey(gdmsItemUseRes.ItemID))
                            {
                                ItemList[gdmsItemUseRes.ItemID].ItemValue = gdmsItemUseRes.ItemValue;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.BUDDYREFLASH_RES:
                        {
                            GDMSBuddyReflashRes gdmsBuddyReflashRes = new GDMSBuddyReflashRes(packet, ref m_FriendRankList);

                            if (gdmsBuddyReflashRes.PageCnt == gdmsBuddyReflashRes.TotalPageCnt)
                            {
                                List<string> keys = new List<string>();
                                foreach (var buddy in FriendRankList.Keys)
                                {
                                    if (false == FriendRankList[buddy].SyncUser)
                                    {
                                        keys.Add(buddy);
                                    }
                                }

                                for (int index = 0; index < keys.Count; ++index)
                                {
                                    FriendRankList.Remove(keys[index]);
                                }

                                foreach (var buddy in FriendRankList.Keys)
                                {
                                    if (FriendRankList[buddy].SyncUser)
                                    {
                                        GIDConvertList[FriendRankList[buddy].FriendGameID] = FriendRankList[buddy].FriendID;
                                        
                                    }
                                }
                            }
                            else
                            {
                                ret = (int)Define.BAN_TYPE.PARTICIAL_RECEIVED;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.RANKINITINFO_RES:
                        {
                            GDMSRankInitInfoRes gdmsRankInitInfoRes = new GDMSRankInitInfoRes(packet);

                            if (1 == gdmsRankInitInfoRes.uiRankInit)
                            {
                                MyInfo.WeekBestPoint = 0;
                                MyInfo.WeekBestDistance = 0;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.RANKLIST_RES:
                        {
                            GDMSRankListRes gdmsRankListRes = new GDMSRankListRes(packet, ref m_FriendRankList, ref m_GIDConvertList);

                            if (gdmsRankListRes.PageCnt == gdmsRankListRes.TotalPageCnt)
                            {
                                RenbeTra.NetworkLib.Network.Utility utility = new RenbeTra.NetworkLib.Network.Utility();
                                utility.GetRankList(ref m_FriendRankList, ref m_RankList);
                                if (m_RankList.Count >= 100)
                                {
                                    m_RankList.RemoveRange(99, m_RankList.Count - 99);
                                }
                            }
                            else
                            {
                                ret = (int)Define.BAN_TYPE.PARTICIAL_RECEIVED;
                            }
                        }
                        break;
                    case C2GDMS_MID.LASTRANKLIST_RES:
                        {
      
                            GDMSLastRankListRes gdmsRankListRes = new GDMSLastRankListRes(packet, ref m_FriendRankList, ref m_GIDConvertList);

                            if (gdmsRankListRes.PageCnt == gdmsRankListRes.TotalPageCnt)
                            {
                                RenbeTra.NetworkLib.Network.Utility utility = new RenbeTra.NetworkLib.Network.Utility();
                                utility.GetLastRankList(ref m_FriendRankList, ref m_LastRankList);
                                if (m_LastRankList.Count >= 100)
                                {
                                    m_LastRankList.RemoveRange(99, m_LastRankList.Count - 99);
                                }
                            }
                            else
                            {
                                ret = (int)Define.BAN_TYPE.PARTICIAL_RECEIVED;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.INVITEREWARD_RES:
                        {
                            GDMSInviteRewardRes gdmsInviteRewardRes = new GDMSInviteRewardRes(packet);

                            MyInfo.CloverNum = gdmsInviteRewardRes.CloverNum;
                            MyInfo.GemNum = gdmsInviteRewardRes.GemNum;
                            MyInfo.RubyNum = gdmsInviteRewardRes.RubyNum;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.GIFTNUM_RES:
                        {
                            GDMSGiftNumRes gdmsGiftNumRes = new GDMSGiftNumRes(packet);

                            MyInfo.TotalGiftNum = gdmsGiftNumRes.TotalGiftNum;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.GIFTLIST_RES:
                        {
                            GDMSGiftListRes gdmsGiftListRes = new GDMSGiftListRes(packet, ref m_GiftList);

                            if (gdmsGiftListRes.PageCnt == gdmsGiftListRes.TotalPageCnt)
                            {
                            }
                            else
                            {
                                ret = (int)Define.BAN_TYPE.PARTICIAL_RECEIVED;
                            }
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.GIFTSEND_RES:
                        {
                            GDMSGiftSendRes gdmsGiftSendRes = new GDMSGiftSendRes(packet);

                            string id = GIDConvertList[gdmsGiftSendRes.RevGameID];

                            FriendRankList[id].CloverGiftTime = gdmsGiftSendRes.CloverGiftTime;
                        }
                        break;
                    case C2GDMS_MID.GIFTRECV_RES:
                        {
                            GDMSGiftRecvRes gdmsGiftRecvRes = new GDMSGiftRecvRes(packet);
                            
                            string key = string.Format("{0}-{1}-{2}", gdmsGiftRecvRes.GameID, gdmsGiftRecvRes.SendGameID, gdmsGiftRecvRes.SendTime);
                            if (m_GiftList.ContainsKey(key))
                            {
                                m_GiftList.Remove(key);
                            }

                            MyInfo.CloverNum = gdmsGiftRecvRes.CloverNum;
                            MyInfo.TotalGiftNum = gdmsGiftRecvRes.TotalGiftNum;
                        }
                        break;
                    case C2GDMS_MID.GIFTALLRECV_RES:
                        {
                            GDMSGiftAllRecvRes gdmsGiftAllRecvRes = new GDMSGiftAllRecvRes(packet);

                            m_GiftList.Clear();
                            MyInfo.CloverNum = gdmsGiftAllRecvRes.CloverNum;
                            MyInfo.TotalGiftNum = gdmsGiftAllRecvRes.TotalGiftNum;
                        }
                        break;
                    //[req/res]
                    case C2GDMS_MID.EVENTREWARD_RES:
                        {
                            GDMSEventRewardRes gdmsEventRewardRes = new GDMSEventRewardRes(packet);

                            MyInfo.EventFlag = gdmsEventRewardRes.EventFlag;
                            MyInfo.CloverNum = gdmsEventRewardRes.CloverNum;
                            MyInfo.GemNum = gdmsEventRewardRes.GemNum;
                            MyInfo.RubyNum = gdmsEventRewardRes.RubyNum;
                        }
                        break;
                    default:
                        break;
                }
                break;
        }

        return ret;
    }
    #endregion
}
