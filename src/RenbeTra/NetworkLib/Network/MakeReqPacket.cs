/*
 * Builds one request frame from a body. It first computes a CRC32 over the body, then fills a
 * 24-byte second header with service, message and serial ids plus the socket's local and remote
 * addresses, and encrypts that header together with the body. It then makes a 32-byte first header
 * whose TOTLEN counts all three parts. The final bytes are the plain first header followed by the
 * encrypted block. All of this happens in the constructor; GetBytes and GetSize only expose the
 * result.
 */
using System;
using Microsoft.Win32; 
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// 요청 패킷 클래스
    /// </summary>
    public class MakeReqPacket
    {
        /// <summary>
        /// 패킷 버퍼
        /// </summary>
        private byte[]   m_szPacketBuf;

        /// <summary>
        /// 암호화 여부 플래그
        /// </summary>
        private byte     m_bEncFlag  = 1;

        /// <summary>
        /// 암호화 타입
        /// </summary>
        private byte     m_bEncType  = 1;       
        
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="tcpClient"></param>
        /// <param name="usSID"></param>
        /// <param name="usMID"></param>
        /// <param name="usSerial"></param>
        public MakeReqPacket(byte[] buffer, TcpClient tcpClient, ushort usSID, ushort usMID, ushort usSerial)
        {
            //
            // Message 초기화
            //
            Message m = new Message();

            //
            // Body 초기화
            //
            m.Body = new MsgBody(buffer);

            //
            // Crc32 계산
            //
            uint cs32 = 0;
            // An empty body leaves the CRC at zero instead of calling CalcCrc32.
            if (m.Body.GetSize() > 0)
            {
                cs32 = Cryptor.CalcCrc32(m.Body.GetBytes(), m.Body.GetSize());
            }
               
            //
            // 소켓 정보 가져오기
            // 
            IPEndPoint locIP = (IPEndPoint)tcpClient.Client.LocalEndPoint;
            // Both casts assume an IP endpoint on a connected client.
            IPEndPoint remIP = (IPEndPoint)tcpClient.Client.RemoteEndPoint;

            //
            // 2차 프로토콜 헤더 초기화
            //
            int cIp = IPAddress.HostToNetworkOrder(DEFINE.IPStringToInt(locIP.Address.ToString()));
            // HostToNetworkOrder swaps byte order on a little-endian host, and MsgHeaderSecond
            // writes fields with BitConverter in host order. On such a host, addresses and ports
            // therefore end up big-endian in the header bytes.
            short cPort = IPAddress.HostToNetworkOrder((short)locIP.Port);
            int sIp = IPAddress.HostToNetworkOrder(DEFINE.IPStringToInt(remIP.Address.ToString()));
            short sPort = IPAddress.HostToNetworkOrder((short)remIP.Port);
            MsgHeaderSecond tmpSecondHeader = new MsgHeaderSecond() 
            {
                SVCID = usSID,
                MSGID = usMID,
                SERIAL = usSerial,
                RESULT = 0,
                CRC = cs32,
                CLIENTIP = (uint)cIp,
                SERVERIP = (uint)sIp,
                CLIENTPORT = (ushort)cPort,
                SERVERPORT = (ushort)sPort
            };             
            // The second header must be assigned before CompGetSize, which reads its size.
            m.SecondHeader = tmpSecondHeader;                                    

            //
            // Body 정보 암호화 
            //
            byte[] compBuffer = new byte[m.CompGetSize()];
            // Both flags are fixed at 1 in the fields above, so this branch always runs here and
            // compBuffer receives the encrypted second header and body.
            if (m_bEncFlag == 1 && m_bEncType == 1)
            {
                Int64[] BaseKey = new Int64[2];
                BaseKey[0] = (Int64)DEFINE.PRIVATE_KEY[0];
                BaseKey[1] = (Int64)DEFINE.PRIVATE_KEY[1];
                // The length passed is 24 plus the body length, the same as compBuffer's size.
                Cryptor.JvEncryption(BaseKey, m.CompGetSize(), m.CompGetBytes(), compBuffer);
            }

            //
            // 1차 프로토콜 헤더 초기화
            //            
            Utility u = new Utility();                                               
            UInt64 magicNumber = ((UInt64)4040311686390360104);
            UInt64 uiTime = u.GetCurTime();
            // Both values are passed by reference, so the header receives them as this call leaves
            // them.
            Cryptor.conv_header_to_mix(ref magicNumber, ref uiTime);
            MsgHeaderFirst tmpFirstHeader = new MsgHeaderFirst() 
            {
                MAGICNUMBER = (Int64)magicNumber,
                CURTIME = uiTime,
                SESSID = 0,
                TOTLEN = 0,
                ENCFLAG = m_bEncFlag,
                ENCTYPE = m_bEncType,
                PKTVER = ((ushort)16),
                RESERVED = 0
            };            
            m.FirstHeader = tmpFirstHeader;
            // TOTLEN can only be set after FirstHeader is assigned, because GetSize reads all
            // three parts. With a 100-byte body it is 32 + 24 + 100 = 156, stored as a 16-bit
            // value.
            m.FirstHeader.TOTLEN = (UInt16)(m.GetSize());
            
            //
            // 1차 헤더와 암호화된 2차 헤더, Body 정보를 전송 버퍼로 복사 
            //
            m_szPacketBuf = new byte[m.GetSize()];
            // The first header goes out unencrypted in bytes 0 to 31, and the encrypted block
            // fills the rest from byte 32, matching GetSize's total.
            Array.Copy(m.FirstHeader.GetBytes (), 0, m_szPacketBuf, 0, 32);            
            Array.Copy(compBuffer, 0, m_szPacketBuf, 32, compBuffer.Length);
        }

        /// <summary>
        /// 전송 버퍼 반환 
        /// </summary>
        /// <returns>전송 버퍼</returns>
        public byte[] GetBytes()
        {         
            return m_szPacketBuf;
        }

        /// <summary>
        /// 전송 버퍼 크기 반환
        /// </summary>
        /// <returns>전송 버퍼 크기</returns>
        public int GetSize()
        {           
            return m_szPacketBuf.Length;
        }
    }
}
