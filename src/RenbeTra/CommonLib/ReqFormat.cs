namespace RenbeTra.CommonLib
{
    // Byte widths of the fixed-width strings in the request bodies; the reply parsers read the same
    // widths, and each keeps a body a multiple of 4 bytes, as Cryptor's CRC needs.
    public class GDMSLoginReqFormat
    {
        public class Count
        {
            public const int ACCOUNT_ID = 64;
            public const int MDN = 16;
        }
    }

    public class GDMSRubyBuyReqFormat
    {
        public class Count
        {
            public const int MDN = 16;
            public const int AID = 32;
            public const int PID = 32;
        }
    }

    public class GDMSBuddyReflashInfo
    {
        public class Count
        {
            public const int USER_ACCOUNT_ID = 64;
        }
    }

    public class GDMSGiftSendInfo
    {
        public class Count
        {
            public const int USER_NICK_NAME = 64;
        }
    }
}
