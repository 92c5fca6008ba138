/*
 * Wraps one TcpClient and its NetworkStream, appending received bytes into one IOBuffer and
 * writing whole IOBuffers out. SetClient must run before Read or Write, since it creates the
 * receive buffer and gets the stream. Read, ResetReceiveBuffer, GetReceiveBuffer and both close
 * methods lock the receive buffer, so their work on it does not interleave.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

namespace RenbeTra.NetworkLib.Network {
    class BasicSocket {        
        protected TcpClient m_tcpClient = null;
        protected NetworkStream m_stream = null;

        protected IOBuffer m_recvIOBuffer = null;

        public BasicSocket() { }

        public BasicSocket(TcpClient tcpClient) {
            SetClient(tcpClient);
        }

        public TcpClient tcpClient { get { return m_tcpClient; } }        

        /// <summary>
        /// Any GetStream failure, such as a client that isn't connected, is rethrown as
        /// ArgumentException. The buffer is allocated first, so it exists even when this throws.
        /// </summary>
        public void SetClient(TcpClient tcpClient) {
            m_recvIOBuffer = IOBuffer.Alloc();
            m_tcpClient = tcpClient;
            try {
                m_stream = m_tcpClient.GetStream();
            }
            catch (Exception e) {
                throw new ArgumentException(e.ToString());
            }
        }

	    public void Close() {
            if (m_tcpClient != null) {
                // Linger on with a zero timeout makes the close abort the connection at once and
                // drop unsent data; GracefulClose leaves the default close behaviour.
                LingerOption lingerOption = new LingerOption(true, 0);
                m_tcpClient.Client.LingerState = lingerOption;

			    m_tcpClient.Client.Close();
			    m_tcpClient.Close();
			    m_tcpClient = null;

                // Taking the lock waits for any Read, Reset or Clone in progress before the buffer
                // is released.
                lock (m_recvIOBuffer) {
                    m_recvIOBuffer.ReleaseRef();
                    m_recvIOBuffer = null;
                }
            }
		}

		public void GracefulClose() {
		    if (m_tcpClient != null) {
			    m_tcpClient.Close();
			    m_tcpClient = null;

                lock (m_recvIOBuffer) {
                    m_recvIOBuffer.ReleaseRef();
                    m_recvIOBuffer = null;
                }
            }
		}

		public bool ClientDisconnected()
		{
			// Readable with nothing to read means closed, unless the receive thread took the data
			// after the first Poll (a blocking Peek would then wait for ever), so it is asked twice.
			if ( m_tcpClient != null && m_tcpClient.Client.Poll( 0, SelectMode.SelectRead ) && m_tcpClient.Client.Available == 0 )
			{
				return m_tcpClient.Client.Poll( 0, SelectMode.SelectRead ) && m_tcpClient.Client.Available == 0;
			}
			
			// With no client, this reports not disconnected.
			return  false;
		}

        public IOBuffer Buffer {
            get { return m_recvIOBuffer; }
        }

        public void ResetReceiveBuffer() {
            lock (m_recvIOBuffer) {
                m_recvIOBuffer.Reset();
            }
        }

        /// <summary>
        /// Calls Clone under the lock, so a concurrent Read or Reset cannot change the buffer
        /// partway through.
        /// </summary>
        public IOBuffer GetReceiveBuffer() {
            lock (m_recvIOBuffer) {
                return (IOBuffer)m_recvIOBuffer.Clone();
            }
        }

        public int Read(int bytesToRead) {
            int read = 0;
            lock (m_recvIOBuffer) {
                // Appends at offset Size, so earlier bytes stay until ResetReceiveBuffer. Example:
                // with Size 10 and 7 bytes arriving, they land at 10 to 16 and Size becomes 17.
                // The buffer needs room for Size + bytesToRead, or Stream.Read throws. A return of
                // 0 means the peer closed the stream.
                read = m_stream.Read(m_recvIOBuffer.Buffer, m_recvIOBuffer.Size, bytesToRead);
                m_recvIOBuffer.Size += read;
            }
            return read;
        }

        public void Write(IOBuffer data) {
            try {
                // Sends data.Size bytes from the start of the buffer. IOException passes through,
                // and any other failure becomes ArgumentException.
                m_stream.Write(data.Buffer, 0, data.Size);
            }
            catch (System.IO.IOException e) {
                throw e;
            }
            catch (Exception e) {
                throw new ArgumentException(e.ToString());
            }
        }
    }
}
