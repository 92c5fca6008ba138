/*
 * Runs a framed receive loop over a TCP client: each frame is a 32-byte header followed by a body
 * whose length the header gives. OnReadCompleted dispatches on m_packetMode. The header step
 * validates the header and arms a body read. The body step decrypts the body, hands a
 * MakeResPacket to the receive handler and rearms a header read. Any nonzero status goes to the
 * error handler, and a finished send also clears the buffer and restarts the cycle from a header
 * read.
 */
using System;
using System.Net.Sockets;
using RenbeTra.NetworkLib.Network;

namespace RenbeTra.NetworkLib
{
    internal class ClientSocket : IOSocket
    {
        /// <summary>
        /// Selects which step OnReadCompleted runs next; each Issue method sets it just before
        /// calling Read.
        /// </summary>
        private PACKET_MODE m_packetMode;
        /// <summary>
        /// Body length from the last header, used both for the body read and for draining the body
        /// after a rejected header.
        /// </summary>
        private ushort m_recvPacketSize=0;

        private RecvPacketHandler m_recvPacketHandler=null;
        private ErrorHandler m_errHandler;
        /// <summary>
        /// Encryption flag and type from the last header, passed unchanged to DoDecryption when the
        /// body arrives.
        /// </summary>
        private byte m_bEncFlag;
        private byte m_bEncType;

        public ClientSocket(TcpClient client) : base(client)
        {
        }

        public RecvPacketHandler RecvPacketHandler
        {
            set
            {
                m_recvPacketHandler = value;
            }
        }

        public ErrorHandler ErrHandler
        {
            set
            {
                m_errHandler = value;
            }
        }

        /// <summary>
        /// The packet is encoded into its send buffer before the write, and completion lands in
        /// OnWriteCompleted.
        /// </summary>
        public void SendPacket(SmartPacket packet)
        {
            packet.SetEncodeBuffer();
            Write(packet.EncodedBuffer);
        }

        protected override void OnReadCompleted(int readBytes)
        {
            uint iRetVal = 0;

            // A zero-byte read is reported as status 101, and no further read is issued on this
            // path.
            if (readBytes == 0)
            {
                iRetVal = 101;
            }
            else if (m_packetMode == PACKET_MODE.HEADER)
            {
                iRetVal = OnRecvPacketHeader();
            }
            else if (m_packetMode == PACKET_MODE.DATA)
            {
                iRetVal = OnRecvPacketData();
            }
            //packet error
            else
            {
                // Reached after a drain read in ERRORDATA mode: the drained bytes are dropped and
                // the loop goes back to reading a header.
                Buffer.Reset();
                iRetVal = IssueRecvPacketHeader();
            }

            if ((iRetVal != 0) && (m_errHandler != null))
            {
                m_errHandler(iRetVal);
            }
        }

        /// <summary>
        /// Every completed send discards any partial receive and restarts from a fresh header.
        /// </summary>
        protected override void OnWriteCompleted()
        {
            Buffer.Reset();
            uint iRetVal = IssueRecvPacketHeader();

            if ((iRetVal != 0) && (m_errHandler != null))
            {
                m_errHandler(iRetVal);
            }
        }

        /// <summary>
        /// Read failures report 400 and write failures 401; no new read is issued here.
        /// </summary>
        protected override void OnIOError(Exception e,bool isReading)
        {
            if( m_errHandler != null ) 
            {
                if( isReading )
                {
                    m_errHandler(400);
                }
                else
                {
                    m_errHandler(401);
                }
            }        
        }

        public uint IssueRecvPacketHeader()
        {
            m_packetMode = PACKET_MODE.HEADER;
            // Asks only for the bytes still missing up to 32; for example, with 20 already held it
            // requests 12 more.
            Read(32 - Buffer.Size);

            return 0;
        }

        private uint IssueRecvPacketData()
        {
            m_packetMode = PACKET_MODE.DATA;
            Read(m_recvPacketSize - Buffer.Size);

            return 0;
        }

        private uint IssueRecvErrPacketData()
        {
            m_packetMode = PACKET_MODE.ERRORDATA;
            Read(m_recvPacketSize - Buffer.Size);

            return 0;
        }

        private uint OnRecvPacketHeader()
        {
            // A short read rearms the header read for the remainder instead of parsing.
            if (Buffer.Size < 32)
            {
                return IssueRecvPacketHeader();
            }

            MsgHeaderFirst rcvHeader = new MsgHeaderFirst(Buffer.Buffer);

            ulong MAGICNUMBER = (ulong)rcvHeader.MAGICNUMBER;
            ulong CURTIME = rcvHeader.CURTIME;

            // Body length is total minus the 32 header bytes, so TOTLEN 120 gives 88; it is set
            // before validation so the error path drains that many bytes.
            m_recvPacketSize = (ushort)(rcvHeader.TOTLEN - 32);
            m_bEncFlag = rcvHeader.ENCFLAG;
            m_bEncType = rcvHeader.ENCTYPE;

            // Both values are converted in place, and the check below tests the converted magic
            // value, not the raw header field.
            Cryptor.conv_mix_to_header(ref MAGICNUMBER, ref CURTIME);


            if( MAGICNUMBER != 4040311686390360104ul )
            {
                Buffer.Reset();
                IssueRecvErrPacketData();
                return 500;
            }

            // Together with the 32-byte header, this rejects frames whose body would be under 24
            // bytes, with status 501.
            if (rcvHeader.TOTLEN < 56)
            {
                Buffer.Reset();
                IssueRecvErrPacketData();
                return 501;
            }

            // Emptied so the body accumulates from offset zero.
            Buffer.Reset();
            return IssueRecvPacketData();
        }

        private uint OnRecvPacketData()
        {
            // Keeps reading until the full body length is held.
            if (m_recvPacketSize > Buffer.Size)
            {
                return IssueRecvPacketData();
            }
            ISmartStream istream = new ISmartStream();

            istream.DoDecryption(Buffer.Buffer, m_bEncFlag, m_bEncType, m_recvPacketSize);

            MakeResPacket res = new MakeResPacket(istream, m_recvPacketSize);

            // The handler runs before the stream is disposed and the buffer reset.
            if (m_recvPacketHandler != null)
            {
                m_recvPacketHandler(res);
            }

            istream.Dispose();
            Buffer.Reset();
            // Its return value is ignored; this path always reports 0.
            IssueRecvPacketHeader();

            return 0;
        }
    }
}
