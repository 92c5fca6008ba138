/*
 * Declares the numbers the scene handlers use to recognise server replies: CONST_USE gives false
 * and true as 0 and 1. The two ushort enums name reply IDs, and each handled name takes its value
 * from C2GDMS_MID. The remaining names are numbered upward from 0xF001 and 0xF101.
 */
using RenbeTra.NetworkLib.Network;

namespace RenbeTra.NetworkLib
{
    public class enum_ValueDef
    {
        public enum CONST_USE
        {
            FALSE = 0,
            TRUE = 1,
        }
    }

    /// <summary>
    /// The scene handlers' names for replies (GetServerRes_Login, _Game, _InGame). A name that a handler
    /// acts on is the reply it handles; every other name has a value that no reply uses.
    /// </summary>
    public enum MsgID : ushort
    {
        /// <summary>
        /// Each handled name copies a C2GDMS_MID reply value through a ushort cast, so a received
        /// MSGID cast to MsgID lands on that name. The names do not match the replies they stand
        /// for: MID_MEMBER_CHECK is LOGIN_RES.
        /// </summary>
        MID_MEMBER_CHECK = (ushort)C2GDMS_MID.LOGIN_RES,
        MID_MEMBER_APNS = (ushort)C2GDMS_MID.CHARLIST_RES,
        MID_MEMBER_MODIFY = (ushort)C2GDMS_MID.ITEMLIST_RES,
        MID_MEMBER_NUMBYNAME = (ushort)C2GDMS_MID.GIFTNUM_RES,
        MID_USRINFO_STATUS = (ushort)C2GDMS_MID.USERINFO_RES,
        MID_BUDDY_REFLASH = (ushort)C2GDMS_MID.RANKINITINFO_RES,
        MID_MEMBER_PUSHSET = (ushort)C2GDMS_MID.BUDDYREFLASH_RES,
        MID_USRINFO_NICKCHANGE = (ushort)C2GDMS_MID.RANKLIST_RES,
        MID_GAMEPLAY_RANKING_START = (ushort)C2GDMS_MID.RECORDREFLASH_RES,
        MID_BATTLE_END = (ushort)C2GDMS_MID.CLOVERUSE_RES,
        /// <summary>
        /// Each following name without a value takes the previous one plus one, so
        /// MID_MEMBER_LOGOUT is 0xF002 and MID_ADMIN_USRINFO, the sixteenth name here, is 0xF010.
        /// </summary>
        MID_MEMBER_AUTH = 0xF001,
        MID_MEMBER_LOGOUT,
        MID_MEMBER_REGI,
        MID_MEMBER_DELE,
        MID_MEMBER_VALIDCHK,
        MID_MEMBER_FINDACC,
        MID_MEMBER_FINDPW,
        MID_MEMBER_BLOCKPING,
        MID_MEMBER_UNKNOWN,
        MID_MEMBER_PUSHSET2,
        MID_MEMBER_GUARDIAN,
        MID_MEMBER_HEARTBEAT,
        MID_USRINFO_GETITEM,
        MID_USRINFO_SETGENDER,
        MID_USRINFO_TALK,
        MID_ADMIN_USRINFO,
    }

    /// <summary>
    /// The lobby handler's names for replies (GetServerRes_Main), joined the same way as MsgID.
    /// </summary>
    public enum enMSG_CODE_DMS : ushort
    {
        /// <summary>
        /// MsgID also uses CLOVERUSE_RES (as MID_BATTLE_END) and RANKLIST_RES (as
        /// MID_USRINFO_NICKCHANGE). The two enums are separate types, so the same number reads as a
        /// different name depending on which enum it is cast to.
        /// </summary>
        DMS_CLOVER_USE_REQ_INSELF = (ushort)C2GDMS_MID.CLOVERUSE_RES,
        DMS_CLOVER_BUY_REQ = (ushort)C2GDMS_MID.CLOVERBUY_RES,
        DMS_FREE_CLOVER_REQ = (ushort)C2GDMS_MID.CLOVERADD_RES,
        DMS_RUBY_ADD_REQ = (ushort)C2GDMS_MID.RUBYBUY_RES,
        DMS_RUBY_REQ = (ushort)C2GDMS_MID.INVITEREWARD_RES,
        DMS_CHG_SELECT_CHAR_INFO_REQ = (ushort)C2GDMS_MID.CHARBUY_RES,
        DMS_SELECT_CHAR_HAVE_REQ = (ushort)C2GDMS_MID.CHARSELECT_RES,
        DMS_SKILL_UPGRADE_REQ = (ushort)C2GDMS_MID.SKILLUPGRADE_RES,
        DMS_BUY_ITEM_REQ = (ushort)C2GDMS_MID.ITEMBUY_RES,
        DMS_SELECT_ITEM_HAVE_REQ = (ushort)C2GDMS_MID.ITEMUSE_RES,
        DMS_MAIL_BOX_LIST_REQ = (ushort)C2GDMS_MID.GIFTLIST_RES,
        DMS_GIFT_SEND_REQ = (ushort)C2GDMS_MID.GIFTSEND_RES,
        DMS_GIFT_RECEIVE_REQ = (ushort)C2GDMS_MID.GIFTRECV_RES,
        DMS_GIFT_RECEIVE_ALL_REQ = (ushort)C2GDMS_MID.GIFTALLRECV_RES,
        DMS_RANKING_BUMP_REQ = (ushort)C2GDMS_MID.RANKLIST_RES,
        /// <summary>
        /// Counted up the same way: DMS_CLOVER_ADD_REQ is 0xF102 and DMS_BALL_ADD_ALL_REQ, the
        /// eighth, is 0xF108.
        /// </summary>
        DMS_MENU_INIT_REQ = 0xF101,
        DMS_CLOVER_ADD_REQ,
        DMS_CLOVER_USE_REQ,
        DMS_RANKING_INQ_REQ,
        DMS_BALL_ADD_REQ,
        DMS_BALL_REQ,
        DMS_VENDING_COMMIT_INQ_REQ,
        DMS_BALL_ADD_ALL_REQ,
    }
}
