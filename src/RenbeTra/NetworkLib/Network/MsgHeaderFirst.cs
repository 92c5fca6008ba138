using System;

namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// 1차 프로토콜 헤더 구조체
    /// </summary>
    public class MsgHeaderFirst : ISerializable
    {
        public MsgHeaderFirst()
        {
        }

        /// <summary>
        /// The buffer must hold at least 32 bytes. Values are read in host byte order by
        /// BitConverter.
        /// </summary>
        public MsgHeaderFirst(byte[] buffer)
        {
            MAGICNUMBER = BitConverter.ToInt64(buffer, 0);
            CURTIME = BitConverter.ToUInt64(buffer, 8);
            SESSID = BitConverter.ToInt64(buffer, 16);
            TOTLEN = BitConverter.ToUInt16(buffer, 24);
            ENCFLAG = buffer[26];
            ENCTYPE = buffer[27];
            PKTVER = BitConverter.ToUInt16(buffer, 28);
            RESERVED = BitConverter.ToUInt16(buffer, 30);
        }
        
        /// <summary>
        /// 요청/응답 인식 8바이트
        /// </summary>
        public Int64 MAGICNUMBER { get; set; }

        /// <summary>
        /// 패킷 생성 시간 8바이트
        /// </summary>
        public UInt64 CURTIME { get; set; }

        /// <summary>
        /// 세션 아이디 8바이트
        /// </summary>
        public Int64 SESSID { get; set; }

        /// <summary>
        /// 패킷 전체 크기 2바이트
        /// </summary>
        public UInt16 TOTLEN { get; set; }

        /// <summary>
        /// 암호화 플래그 1바이트
        /// </summary>
        public Byte ENCFLAG { get; set; }

        /// <summary>
        /// 암호화 방식 타입 1바이트
        /// </summary>
        public Byte ENCTYPE { get; set; }

        /// <summary>
        /// 버전 2바이트
        /// </summary>
        public UInt16 PKTVER { get; set; }

        /// <summary>
        /// 예약 필드 2바이트
        /// </summary>
        public UInt16 RESERVED { get; set; }

        /// <summary>
        /// 헤더 바이트 배열 반환
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            // The field offsets must match the constructor above, or round trips will scramble the
            // fields.
            byte[] buffer = new byte[32];

            Byte[] temp;
                        
            temp = BitConverter.GetBytes(MAGICNUMBER);
            Array.Copy(temp, 0, buffer, 0, temp.Length); 

            temp = BitConverter.GetBytes(CURTIME);
            Array.Copy(temp, 0, buffer, 8, temp.Length);

            temp = BitConverter.GetBytes(SESSID);
            Array.Copy(temp, 0, buffer, 16, temp.Length);

            temp = BitConverter.GetBytes(TOTLEN);
            Array.Copy(temp, 0, buffer, 24, temp.Length);

            buffer[26] = ENCFLAG;
            buffer[27] = ENCTYPE;

            temp = BitConverter.GetBytes(PKTVER);
            Array.Copy(temp, 0, buffer, 28, temp.Length);

            temp = BitConverter.GetBytes(RESERVED);
            Array.Copy(temp, 0, buffer, 30, temp.Length);
            
            return buffer;
        }

        /// <summary>
        /// 헤더 크기 반환
        /// </summary>
        /// <returns></returns>
        public int GetSize()
        {
            return 32;
        }

    }
}
