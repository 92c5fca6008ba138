using System;

namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// 응답/요청 메시지 Body 구조체
    /// </summary>
    public class MsgBody : ISerializable
    {
        /// <summary>
        /// Body 데이터
        /// </summary>
        public byte[] BodyData;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public MsgBody()
        {

        }

        /// <summary>
        /// 바이트 배열을 할당 받는 Body 생성자
        /// </summary>
        /// <param name="bytes">Body 데이터</param>
        public MsgBody(byte[] bytes)
        {
            BodyData = new byte[bytes.Length];
            Array.Copy(bytes, 0, BodyData, 0, BodyData.Length);
        }

        /// <summary>
        /// Body 바이트 배열 반환
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            return BodyData;
        }

        /// <summary>
        /// Body 크기 반환
        /// </summary>
        /// <returns></returns>
        public int GetSize()
        {
            // Throws when BodyData is null, which is the state the default constructor leaves.
            return BodyData.Length;
        }

    }
}
