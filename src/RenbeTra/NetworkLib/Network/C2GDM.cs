/*
 * Protocol constants for a client talking to the DMS server: a service id, request and response
 * message ids, error codes, status values, packet reading modes, a serialization contract, and
 * delegate types for passing parsed responses and error codes upward.
 */
using System.Net.Sockets;


namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// Backed by ushort, so the id fits a 16-bit field, and only one service is defined.
    /// </summary>
    public enum SID : ushort
    {
        C2GDMS = 0x100,
    }

    /// <summary>
    /// Each request id is odd and its response is the next even value, e.g. LOGIN_REQ 0x11 and
    /// LOGIN_RES 0x12, and the high nibble groups related messages.
    /// </summary>
    public enum C2GDMS_MID : ushort
    {
        LOGIN_REQ = 0x11,
        LOGIN_RES = 0x12,
        USERINFO_REQ = 0x91,
        USERINFO_RES = 0x92,
        RECORDREFLASH_REQ = 0x93,
        RECORDREFLASH_RES = 0x94,
        CLOVERBUY_REQ = 0xa1,
        CLOVERBUY_RES = 0xa2,
        CLOVERUSE_REQ = 0xa3,
        CLOVERUSE_RES = 0xa4,
        CLOVERADD_REQ = 0xa5,
        CLOVERADD_RES = 0xa6,
        GEMADD_REQ = 0xa7,
        GEMADD_RES = 0xa8,
        RUBYBUY_REQ = 0xa9,
        RUBYBUY_RES = 0xaa,
        CHARBUY_REQ = 0xb1,
        CHARBUY_RES = 0xb2,
        SKILLUPGRADE_REQ = 0xb3,
        SKILLUPGRADE_RES = 0xb4,
        ITEMBUY_REQ = 0xb5,
        ITEMBUY_RES = 0xb6,
        CHARLIST_REQ = 0xb7,
        CHARLIST_RES = 0xb8,
        ITEMLIST_REQ = 0xb9,
        ITEMLIST_RES = 0xba,
        CHARSELECT_REQ = 0xbb,
        CHARSELECT_RES = 0xbc,
        ITEMUSE_REQ = 0xbd,
        ITEMUSE_RES = 0xbe,
        BUDDYREFLASH_REQ = 0xc1,
        BUDDYREFLASH_RES = 0xc2,
        RANKINITINFO_REQ = 0xc3,
        RANKINITINFO_RES = 0xc4,
        RANKLIST_REQ = 0xc5,
        RANKLIST_RES = 0xc6,
        LASTRANKLIST_REQ = 0xc7,
        LASTRANKLIST_RES = 0xc8,
        INVITEREWARD_REQ = 0xc9,
        INVITEREWARD_RES = 0xca,
        GIFTNUM_REQ = 0xd1,
        GIFTNUM_RES = 0xd2,
        GIFTLIST_REQ = 0xd3,
        GIFTLIST_RES = 0xd4,
        GIFTSEND_REQ = 0xd5,
        GIFTSEND_RES = 0xd6,
        GIFTRECV_REQ = 0xd7,
        GIFTRECV_RES = 0xd8,
        GIFTALLRECV_REQ = 0xd9,
        GIFTALLRECV_RES = 0xda,
        EVENTREWARD_REQ = 0xdb,
        EVENTREWARD_RES = 0xdc,
    }

    /// <summary>
    /// Grouped by range: 1xx connection, 2xx send, 3xx timeout, 4xx read and write, 5xx packet
    /// format, and 8001 onward for rejections from the server. The error delegates take a uint, so
    /// an ERR value must be cast to pass through them.
    /// </summary>
    public enum ERR
    {
        SUCCESS = 0x00,		// No Error
        // Socket Connection Error
        NOT_CONNECTED = 100,		// DMS and connection IS NOT connected
        NETWORK_DISCONNECTED = 101,		// disconnect with DMS 
        // Send Fail
        SEND_FAIL = 200,

        // Packet TimeOut Error
        NETWORK_TIMEOUT = 300,
        // Socket READ/WRITE Error
        NETWORK_IO_READ = 400,
        NETWORK_IO_WRITE = 401,

        // Packet Error
        WRONG_MAGICNUMBER = 500,		// wrong magic number
        LACK_PACKET_SIZE = 501,		// not enough packet size

        // Server Error
        LACK_CLOVER = 8001,
        LACK_GEM = 8002,
        LACK_RUBY = 8003,
        LACK_ITEM = 8004,
        NOT_RECOVERTIME = 8005,
        EXIST_CHAR = 8006,
        NOTEXIST_CHAR = 8007,
        NOTEXIST_ITEM = 8008,
        INVALID_SKILLCLASS = 8009,
        NONREGI_FRIUSERID = 8010,
        GIFTFULL = 8011,
        ALREADY_RCV_REWARD = 8012,
        FAIL_DBQUERY = 8013,
        MAX_AUTOADD_CLOVERNUM = 8014,
        WRONG_REQEST = 8015,
    }
    /// <summary>
    /// Status values numbered 0 to 6 in declaration order.
    /// </summary>
    public enum GSTATUS
    {
        NONE = 0,
        TSGC_INIT,
        TSGC_TSAUTH,
        TSGC_USERINFO,
        TSGC_FRIRLIST,
        TSGC_FRIILIST,
        TSGC_GUESTMODE,
    }
    /// <summary>
    /// HEADER is 0, so an unset or default value starts reading at the header.
    /// </summary>
    enum PACKET_MODE
    {
        HEADER = 0,
        DATA,
        ERRORDATA,
    }
    /// <summary>
    /// Lets a sender get the bytes and size of any implementing type without knowing the concrete
    /// type.
    /// </summary>
    public interface ISerializable
    {
        byte[] GetBytes();
        int GetSize();
    }

}

namespace RenbeTra.NetworkLib
{

    /// <summary>
    /// The public pair is for UI code, and the internal pair has identical signatures but is
    /// visible only inside this assembly.
    /// </summary>
    public delegate uint UIRecvPacketHandler(RenbeTra.NetworkLib.Network.MakeResPacket packet);
    public delegate void UIRecvErrorHandler(uint uiError);
    internal delegate uint RecvPacketHandler(RenbeTra.NetworkLib.Network.MakeResPacket packet);
    internal delegate void ErrorHandler(uint uiError);

}
