using System;

namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// 2차 프로토콜 헤더 구조체
    /// </summary>
    public class MsgHeaderSecond : ISerializable
    {
        public MsgHeaderSecond()
        {
        }

        /// <summary>
        /// The buffer must hold at least 24 bytes, and it is read in host byte order.
        /// </summary>
        public MsgHeaderSecond(byte[] buffer)
        {
            SVCID = BitConverter.ToUInt16(buffer, 0);
            MSGID = BitConverter.ToUInt16(buffer, 2);
            SERIAL = BitConverter.ToUInt16(buffer, 4);
            RESULT = BitConverter.ToUInt16(buffer, 6);
            CRC = BitConverter.ToUInt32(buffer, 8);
			CLIENTIP = BitConverter.ToUInt32(buffer, 12);	// 클라이언트 아이피다.
			SERVERIP = BitConverter.ToUInt32(buffer, 16);	// 서버 아이피다.
			CLIENTPORT = BitConverter.ToUInt16 (buffer, 20);	// 클라이언트 포트다.
			SERVERPORT = BitConverter.ToUInt16 (buffer, 22);	// 서버 포트다.
		}

        /// <summary>
        /// 서비스 아이디
        /// </summary>
        public UInt16 SVCID { get; set; }

        /// <summary>
        /// 메시지 아이디
        /// </summary>
        public UInt16 MSGID { get; set; }

        /// <summary>
        /// 시리얼 번호
        /// </summary>
        public UInt16 SERIAL { get; set; }

        /// <summary>
        /// 결과 코드
        /// </summary>
        public UInt16 RESULT { get; set; }

        /// <summary>
        /// CRC 값
        /// </summary>
        public UInt32 CRC { get; set; }

		/// <summary>
		/// 클라이언트 IP
		/// </summary>
		public UInt32 CLIENTIP { get; set; }

		/// <summary>
		/// 서버 IP
		/// </summary>
		public UInt32 SERVERIP { get; set; }

		/// <summary>
		/// 클라이언트 포트
		/// </summary>
		public UInt16 CLIENTPORT { get; set; }

		/// <summary>
		/// 서버 포트
		/// </summary>
		public UInt16 SERVERPORT { get; set; }

        /// <summary>
        /// 헤더 바이트 배열 반환
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            // The field offsets must match the constructor above. Any change needs MakeResPacket's
            // 24-byte constant updated too.
            byte[] buffer = new byte[24];

            Byte[] temp;

            temp = BitConverter.GetBytes(SVCID);
            Array.Copy(temp, 0, buffer, 0, temp.Length);

            temp = BitConverter.GetBytes(MSGID);
            Array.Copy(temp, 0, buffer, 2, temp.Length);

            temp = BitConverter.GetBytes(SERIAL);
            Array.Copy(temp, 0, buffer, 4, temp.Length);

            temp = BitConverter.GetBytes(RESULT);
            Array.Copy(temp, 0, buffer, 6, temp.Length);

            temp = BitConverter.GetBytes(CRC);
            Array.Copy(temp, 0, buffer, 8, temp.Length);

			temp = BitConverter.GetBytes (CLIENTIP);
			Array.Copy (temp, 0, buffer, 12, temp.Length);

			temp = BitConverter.GetBytes (SERVERIP);
			Array.Copy (temp, 0, buffer, 16, temp.Length);

			temp = BitConverter.GetBytes (CLIENTPORT);
			Array.Copy (temp, 0, buffer, 20, temp.Length);

			temp = BitConverter.GetBytes (SERVERPORT);
			Array.Copy (temp, 0, buffer, 22, temp.Length);
			
            return buffer;
        }

        /// <summary>
        /// 헤더 크기 반환
        /// </summary>
        /// <returns></returns>
        public int GetSize()
        {
            return 24;
        }
    }
}
