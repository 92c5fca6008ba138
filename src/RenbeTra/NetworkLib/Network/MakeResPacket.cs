/*
 * Parses a reply from a decrypted stream. The first 24 bytes become a second header whose service
 * id, message id and result are kept, and the remaining iLen - 24 bytes are copied out as the
 * body.
 */
using System;
using Microsoft.Win32; 

namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// 응답 패킷 클래스
    /// </summary>
    public class MakeResPacket
    {
        /// <summary>
        /// 바디 버퍼
        /// </summary>
        Byte[] m_szBodyData;

        public MakeResPacket(ISmartStream stream, int iLen)
        {
            // Shorter lengths cannot hold the 24-byte second header.
            if (iLen < 24)
            {
                throw new System.OverflowException("invalid packet length in MakeResPacket()");
            }

            MsgHeaderSecond tmpSecondHeader = new MsgHeaderSecond(stream.DecodeBuffer(24));
            
            SVCID = tmpSecondHeader.SVCID;
            MSGID = tmpSecondHeader.MSGID;
            RESULT = tmpSecondHeader.RESULT;
            // For iLen 30 the body is 6 bytes; DecodeBuffer throws OverflowException if the stream
            // holds fewer than that.
            BODYLEN = iLen - 24;
            m_szBodyData = new byte[BODYLEN];
            Array.Copy(stream.DecodeBuffer(BODYLEN), 0, m_szBodyData, 0, BODYLEN);
        }

        /// <summary>
        /// SVCID
        /// </summary>
        public UInt16 SVCID { get; set; }

        /// <summary>
        /// MSGID
        /// </summary>
        public UInt16 MSGID { get; set; }

        /// <summary>
        /// RESULT
        /// </summary>
        public UInt16 RESULT { get; set; }

        /// <summary>
        /// BODYLEN
        /// </summary>
        public Int32 BODYLEN { get; set; }

        /// <summary>
        /// BODYDATA
        /// </summary>
        public Byte[] BODYDATA
        {
            get { return m_szBodyData; }
        }
    }
}
