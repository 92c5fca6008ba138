using System; 

namespace RenbeTra.NetworkLib.Network
{
    /// <summary>
    /// 수신용 버퍼 
    /// </summary>
    public class ISmartStream
    {
        /// <summary>
        /// Owns one pooled buffer, which is released by Dispose.
        /// </summary>
        IOBuffer m_rawBuf = null;
        
        /// <summary>
        /// 수신 버퍼를 할당합니다.
        /// </summary>
        public ISmartStream()
        {
            m_rawBuf = IOBuffer.Alloc();
        }

        /// <summary>
        /// 사용이 끝난 객체를 폐기함. 
        /// IDisposable 인터페이스
        /// </summary>
        public void Dispose()
        {
            m_rawBuf.ReleaseRef();
            m_rawBuf = null;
        }
        
        /// <summary>
        /// 버퍼에서 지정한 길이만큼 읽어 반환합니다.
        /// </summary>
        /// <param name="len">읽을 길이</param>
        /// <returns></returns>
        public byte[] DecodeBuffer(int len)
        {
            byte[] bufferBlock = m_rawBuf.DecodeBuffer(len);
            return bufferBlock;
        }

        /// <summary>
        /// 버퍼 복호화를 실행한다.
        /// </summary>
        /// <param name="buffer">복호화할 대상의 버퍼.</param>
        /// <param name="bEncFlang">암호화 플래그</param>
        /// <param name="bEncType">암호화 타입</param>
        /// <param name="usPktLen">암호화된 패킷 길이</param>
        /// <returns>성공여부</returns>
        public bool DoDecryption(byte[] buffer, byte bEncFlang, byte bEncType, UInt16 usPktLen)
        {
            // Only flag 1 with type 1 decrypts. Any other combination leaves the buffer as it was,
            // yet still returns true.
            if (bEncFlang == 1 && bEncType == 1)
            {
                Int64[] BaseKey = new Int64[2];
                BaseKey[0] = (Int64)DEFINE.PRIVATE_KEY[0];
                BaseKey[1] = (Int64)DEFINE.PRIVATE_KEY[1];
                Cryptor.JvDecryption(BaseKey, usPktLen, buffer, m_rawBuf.Buffer);
                // After decryption, reading starts from 0. Size is capped at the buffer capacity,
                // so Size can never exceed the array.
                m_rawBuf.Offset = 0;
                m_rawBuf.Size = Math.Min((int)usPktLen, m_rawBuf.Buffer.Length);
            }

            return true;
        }

    }   

    /// <summary>
    /// 발신용 버퍼 
    /// </summary>
    public class OSmartStream
    {
        /// <summary>
        /// EncodeBuffer(); 작업을 실행한후 
        /// 인코딩된 버퍼 데이터를 가지고 있으며 복읽기 가능합니다.
        /// 암호화/압축 등에 사용되지 않은 데이터가 들어 있습니다. 
        /// </summary>
        internal IOBuffer       m_streamBuf = null; 

        /// <summary>
        /// 실질적 생성 처리함수 
        /// </summary>
        public OSmartStream()
        {
            m_streamBuf = IOBuffer.Alloc(); 
            // A recycled buffer is already reset, so this also covers a buffer newly allocated by
            // IOBuffer.
            Clear(); 
        }

        /// <summary>
        /// 사용이 끝난 객체를 폐기함. 
        /// IDisposable 인터페이스
        /// </summary>
        public void Dispose()
        {
            m_streamBuf.ReleaseRef(); 
            m_streamBuf = null; 
        }
        
        /// <summary>
        /// 메모리만 초기화됨
        /// </summary>
        public void Clear()
        {
            m_streamBuf.Reset();
        }

        public void EncodeBuffer(byte[] value)
        {
            m_streamBuf.EncodeBuffer(value);            
        }
    }

}
