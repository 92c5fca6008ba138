using System;

namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// 메시지 패킷 프로토콜
    /// 1차 헤더, 2차 헤더, 바디 구조를 가진다.
    /// </summary>
    public class Message : ISerializable
    {
        /// <summary>
        /// 패킷 버퍼(응답 메시지용)
        /// </summary>
        byte[] packet;

        /// <summary>
        /// 응답 메시지 생성자
        /// </summary>
        public Message()
        {
            
        }

        /// <summary>
        /// 1차 헤더
        /// </summary>
        public MsgHeaderFirst FirstHeader { get; set; }

        /// <summary>
        /// 2차 헤더
        /// </summary>
        public MsgHeaderSecond SecondHeader { get; set; }

        /// <summary>
        /// Body
        /// </summary>
        public ISerializable Body { get; set; }        

        /// <summary>
        /// 패킷 버퍼 반환
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            byte[] buffer = new byte[GetSize()];
            FirstHeader.GetBytes().CopyTo(buffer, 0);
            SecondHeader.GetBytes().CopyTo(buffer, FirstHeader.GetSize());
            Body.GetBytes().CopyTo(buffer, FirstHeader.GetSize() + SecondHeader.GetSize());
            return buffer;
        }

        /// <summary>
        /// 패킷 버퍼 크기 반환
        /// </summary>
        /// <returns></returns>
        public int GetSize()
        {
            // For example, a 10-byte body gives 32 + 24 + 10 = 66 bytes.
            return FirstHeader.GetSize() + SecondHeader.GetSize() + Body.GetSize(); ;
        }

        /// <summary>
        /// 2, Body 패킷 버퍼 반환
        /// </summary>
        /// <returns></returns>
        public byte[] CompGetBytes()
        {
            byte[] buffer = new byte[CompGetSize()];
            SecondHeader.GetBytes().CopyTo(buffer, 0);
            Body.GetBytes().CopyTo(buffer, SecondHeader.GetSize());
            return buffer;
        }

        /// <summary>
        /// 2, Body 패킷 버퍼 크기 반환
        /// </summary>
        /// <returns></returns>
        public int CompGetSize()
        {
            return SecondHeader.GetSize() + Body.GetSize(); ;
        }

        /// <summary>
        /// 패킷 버퍼 세팅(응답 메시지용)
        /// </summary>
        /// <param name="data"></param>
        public void SetPacket(byte[] data)
        {
            packet = new byte[data.Length];
            Array.Copy(data, 0, packet, 0, data.Length);
        }

        /// <summary>
        /// 패킷 버퍼 반환
        /// </summary>
        /// <returns></returns>
        public byte[] GetPacket()
        {
            return packet;
        }
    }
}
