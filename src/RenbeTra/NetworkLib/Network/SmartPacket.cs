/*
 * Holds a pooled buffer with a packet's encoded bytes. SetEncodeBuffer lets a subclass write into
 * a temporary OSmartStream through DoEncoding, copies the result to the start of the held buffer
 * and sets its Size, then releases the stream's buffer. Dispose drops the held reference.
 */
namespace RenbeTra.NetworkLib.Network
{
    public class SmartPacket
    {
        IOBuffer    m_encodedBuf = null;
        int         m_iDataSize  = 0;

        public SmartPacket()
        {
            m_encodedBuf = IOBuffer.Alloc(); 
            m_iDataSize = 0; 
        }

        public void Dispose()
        {
            m_encodedBuf.ReleaseRef();
            m_encodedBuf = null;
        }

        internal IOBuffer EncodedBuffer
        {
            get { return m_encodedBuf; }
        }
        
        public void SetEncodeBuffer()
        {
            OSmartStream stream = new OSmartStream();
            DoEncoding(ref stream);
            
            //패킷 사이즈 기록
            m_iDataSize = stream.m_streamBuf.Size;  
            // Copying from index 0 replaces any earlier encoding.
            System.Array.Copy(stream.m_streamBuf.Buffer, 0, m_encodedBuf.Buffer, 0, m_iDataSize);
            m_encodedBuf.Size = m_iDataSize;

            stream.Dispose();
        }

        public virtual void DoEncoding(ref OSmartStream stream)
        {
            //상속된 Class에서 재정의된 함수를 이용해서 처리되어야 함. 

        }

        public virtual bool DoDecoding(ref ISmartStream stream)
        {
            //상속된 Class에서 재정의된 함수를 이용해서 처리되어야 함.
            return false;
        }      

    }
}
