/*
 * Wraps the base socket's stream with asynchronous reads and writes. Reads land directly in the
 * shared receive buffer after its current contents, and the callback grows its Size. Writes send a
 * pooled IOBuffer that an extra reference keeps alive until the write ends. Failures from starting
 * or ending either operation go to OnIOError, with a flag telling reads from writes; subclasses
 * override the empty hooks.
 */
using System;
using System.Net.Sockets;

namespace RenbeTra.NetworkLib.Network
{
    internal abstract class IOSocket : BasicSocket
    {
        /// <summary>
        /// 스트림에서 비동기적으로 읽을때 호출되는 AsyncCallback 클래스 객체 
        /// </summary>
        AsyncCallback m_readAyncCallback;

        /// <summary>
        /// 스트림에서 비동기적으로 쓸때 호출되는 AsyncCallback 클래스 객체  
        /// </summary>
        AsyncCallback m_writeAyncCallback;

        public IOSocket() : base()
        {
            // Delegates are created once and reused for every Begin call.
            m_readAyncCallback = new AsyncCallback(ReadCallbackFunc);
            m_writeAyncCallback = new AsyncCallback(WriteCallbackFunc); 
        }

        public IOSocket(TcpClient tcpClient) : base(tcpClient)
        {
            m_readAyncCallback = new AsyncCallback(ReadCallbackFunc);
            m_writeAyncCallback = new AsyncCallback(WriteCallbackFunc);
        }

        private void ReadCallbackFunc(IAsyncResult ar)
        {
            int readBytes = 0; 
            try
            {
                // EndRead returns the count of bytes placed after the old Size, so adding it makes
                // them part of the buffer. A count of zero leaves Size unchanged and is still
                // passed to OnReadCompleted.
                readBytes = m_stream.EndRead(ar);
                lock(m_recvIOBuffer)
                {
                    m_recvIOBuffer.Size += readBytes;
                }              
            }
            catch(System.Exception e)
            {
                // On failure the read-completed hook is skipped.
                OnIOError(e, true); 
                return;
            }

            OnReadCompleted(readBytes); 
        }

        private void WriteCallbackFunc(IAsyncResult ar)
        {			
            IOBuffer buf = (IOBuffer)ar.AsyncState;          
            try
            {                            
                m_stream.EndWrite(ar);
            }
            catch(System.Exception e)
            {
                OnIOError(e, false);
            }
            finally
            {
                // Releases the reference Write took, whether or not EndWrite failed, so the buffer
                // can return to the pool once the caller has released its own reference too.
                buf.ReleaseRef(); 
            }
        }

        public void Read(int bytesToRead)
        {
            try
            {
                lock(m_recvIOBuffer)
                {
	                // Reads in at offset Size so earlier bytes stay in front. bytesToRead must fit
	                // in the 8000-byte array after Size, or BeginRead throws and OnIOError is
	                // called.
	                m_stream.BeginRead (m_recvIOBuffer.Buffer, m_recvIOBuffer.Size, bytesToRead, m_readAyncCallback, null);
                }
            }
            catch(System.Exception e)
            {
                OnIOError(e, true); 
            }
        }

        public void Write(IOBuffer data)
        {
            try
            {
                // The extra reference keeps the buffer out of the pool while the stream still
                // reads from it, even if the caller releases its own reference at once.
                data.AddRef();
                IAsyncResult ar = m_stream.BeginWrite(data.Buffer, 0, data.Size, m_writeAyncCallback, data);
            }

            catch(System.Exception e)
            {                               
                OnIOError(e, false); 
            }
        }

        protected virtual void OnConnectCompleted()
        {
           
        }

        protected virtual void OnReadCompleted(int readBytes)
        {

        }

        protected virtual void OnWriteCompleted()
        {
           
        }

        protected virtual void OnIOError(System.Exception e, bool isReading)
        {

        }

    }
}
