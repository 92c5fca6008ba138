/***********************************************
 * Dedicated network module
 * 
 * 클라이언트 개발시 사용하는 네트워크모듈
 * 사용시 초기화 및 패킷수신핸들러를 등록해주어야 한다.
 ***********************************************/
using System;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using RenbeTra.NetworkLib.Network;
using RenbeTra.NetworkLib;
using RenbeTra.CommonLib;

namespace RenbeTra.NetworkLib
{
    /// <summary>
    /// Keeps one process-wide TCP connection to a game server and turns each public request method
    /// into a packet sent over it. Initialize only records the address, port and timeout. Each
    /// request method takes m_lockSocket, and GetConnectedSocket opens a connection if there is no
    /// live ClientSocket. The packet is then stamped with the next value of a shared 16-bit serial
    /// and passed to SendSmartPacket. Responses and errors arrive through OnRecvPacket and
    /// OnErrorHandler, which forward them to the UI handlers set through the two write-only
    /// properties and signal m_sendRecvResetEvent. Calls go in this order: Instance, the handler
    /// setters and Initialize, then requests, then Uninitialize; a request made before Initialize
    /// or after Uninitialize sends nothing and returns 0.
    /// </summary>
    public class ClientNetMgr
    {
        #region variables
        /// <summary>
        /// Host name or IP string passed to TcpClient.BeginConnect; a null value makes BeginConnect
        /// throw ArgumentNullException, which GetConnectedSocket turns into error 100 on every
        /// request.
        /// </summary>
        private string m_strServerIP;
        /// <summary>
        /// Kept as ushort and widened to int only for BeginConnect, so the port handed to the
        /// socket can never be above 65535.
        /// </summary>
        private ushort m_usServerPort;
        /// <summary>
        /// Milliseconds, shared by the connect wait in GetConnectedSocket and the reply wait in
        /// SendSmartPacket. A value of -1 (Timeout.Infinite) waits without limit, and any other
        /// negative value makes WaitOne throw ArgumentOutOfRangeException.
        /// </summary>
        private int m_iSocketTimeout;
        /// <summary>
        /// Serial shared by all request methods: each request adds 1 before building its packet,
        /// wrapping from 65535 to 0. A successful response with SVCID C2GDMS and MSGID 18 replaces
        /// it with the StartSerial that response carries.
        /// </summary>
        private ushort m_usSerial;

        /// <summary>
        /// Gate read by every request method. While it is false they skip connecting and sending
        /// and return 0; Initialize sets it and Uninitialize clears it.
        /// </summary>
        private bool m_bInitialized;
        /// <summary>
        /// The live connection, or null when none is open. Only GetConnectedSocket assigns it.
        /// Uninitialize, SocketClose and the timeout path of SendSmartPacket clear it, and a null
        /// here makes the next request open a new connection.
        /// </summary>
        private ClientSocket m_socket;
        /// <summary>
        /// Built once in the constructor and reused for every BeginConnect, so every connect
        /// attempt finishes in ConnectCallbackFunc.
        /// </summary>
        private AsyncCallback m_connectAyncCallback;
        /// <summary>
        /// Declared volatile so a thread that reads Instance outside the lock sees the reference
        /// written inside it.
        /// </summary>
        private static volatile ClientNetMgr m_instance;
        /// <summary>
        /// Receives every packet OnRecvPacket is given, whatever its RESULT, after the serial
        /// update; while it is null, received packets go no further than that update.
        /// </summary>
        private UIRecvPacketHandler m_uiRecvPacketHandler;
        /// <summary>
        /// Called from two places: with the codes ClientSocket reports through OnErrorHandler, and
        /// with 100 directly from a request method that could not connect.
        /// </summary>
        private UIRecvErrorHandler m_uiRecvErrorHandler;

        /// <summary>
        /// Starts unsignaled. OnRecvPacket and OnErrorHandler set it, and SendSmartPacket clears it
        /// and waits on it only when called with bLock true.
        /// </summary>
        private ManualResetEvent m_sendRecvResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Manual-reset, so the signal from ConnectCallbackFunc stays set until the next connect
        /// attempt clears it with Reset.
        /// </summary>
        private ManualResetEvent m_connectResetEvent = new ManualResetEvent(false);

		public  long[] public_key = new long[2];
        #endregion
        #region singleton class
        /// singleton class
        private ClientNetMgr()
        {
            m_connectAyncCallback = new AsyncCallback(ConnectCallbackFunc);
        }
        /// <summary>
        /// Guards only the creation of the singleton in Instance.
        /// </summary>
        private static object m_lockSyncRoot = new Object();
        /// <summary>
        /// Serializes Initialize, Uninitialize and every request method, so only one
        /// connect-build-send sequence runs at a time. A second caller can block for as long as the
        /// first one's connect wait plus its send.
        /// </summary>
        private static object m_lockSocket = new Object();
        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static ClientNetMgr Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_lockSyncRoot)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new ClientNetMgr();
                        }
                    }
                }
                return m_instance;
            }
        }
        #endregion
        #region UIHandler switch functions
        /// <summary>
        /// Write-only; a new value replaces the earlier handler, and null stops forwarding.
        /// OnRecvPacket reads it without a lock, so a change applies from the next packet.
        /// </summary>
        public UIRecvPacketHandler UIRecvPacketHandler
        {
            set { m_uiRecvPacketHandler = value; }
        }
        /// <summary>
        /// Write-only like UIRecvPacketHandler. The handler may run from OnErrorHandler or on the
        /// caller's thread inside a request method while m_lockSocket is held.
        /// </summary>
        public UIRecvErrorHandler UIRecvErrHandler
        {
            set { m_uiRecvErrorHandler = value; }
        }
        #endregion
        #region initialize and unitialize
        /// <summary>
        /// Records settings only: nothing is validated and no socket is opened, so a bad address or
        /// timeout first shows up on the next request. A second call while connected changes the
        /// stored settings, but the existing socket stays in use until it is closed or reported
        /// disconnected.
        /// </summary>
        public void Initialize(string strServerIP, ushort usServerPort, int iSocketTimeout)
        {
            lock (m_lockSocket)
            {
                m_strServerIP = strServerIP;
                m_usServerPort = usServerPort;
                m_iSocketTimeout = iSocketTimeout;
                m_bInitialized = true;
            }
        }

        /// <summary>
        /// Takes m_lockSocket, so it waits for any request in progress to finish before closing the
        /// socket.
        /// </summary>
        public void Uninitialize()
        {
            lock (m_lockSocket)
            {
                if (m_socket != null)
                {
                    // GracefulClose is used here, while SocketClose and the timeout path in
                    // SendSmartPacket use Close.
                    m_socket.GracefulClose();
                    m_socket = null;
                }

                // Cleared after the socket is closed. Later requests return 0 without connecting
                // until Initialize is called again.
                m_bInitialized = false;
            }
        }
        #endregion
        #region public utility functions
        /// <summary>
        /// Closes without taking m_lockSocket and without GracefulClose. GetConnectedSocket calls
        /// it under the lock to drop a disconnected socket before reconnecting, and afterwards the
        /// next request opens a new connection.
        /// </summary>
        public void SocketClose()
        {
            if (m_socket != null)
            {
                m_socket.Close();
                m_socket = null;
            }
        }

        /// <summary>
        /// True only when a socket exists and ClientSocket reports it disconnected. With no socket,
        /// before the first request or after any close, it returns false.
        /// </summary>
        public bool ClientDisconnected()
        {
            if (m_socket != null && m_socket.ClientDisconnected())
            {
                return true;
            }
            return false;
        }
        #endregion
        #region connect,packETC
        /// <summary>
        /// Returns 0 when m_socket holds a usable socket, either the one already there or a newly
        /// connected one, and 100 when a new connection could not be made. Every caller holds
        /// m_lockSocket, so no other request can replace m_socket during the attempt.
        /// </summary>
        private uint GetConnectedSocket()
        {
            uint uiError = 0;
            // A socket that exists and is not reported disconnected is reused, and the method
            // returns 0 without touching the network.
            if (m_socket == null || m_socket.ClientDisconnected())
            {
                // Clears the signal left by the previous attempt's callback. Without it, WaitOne
                // would return at once while the new TcpClient is not yet connected, and the
                // attempt would be reported as failed.
                m_connectResetEvent.Reset();
                // Drops the disconnected ClientSocket before the new one replaces it.
                SocketClose();
                try
                {
                    // A fresh TcpClient for each attempt. It is passed as the async state so
                    // ConnectCallbackFunc can call EndConnect on the same object that began the
                    // connect.
                    TcpClient cLocalListener = new TcpClient();
                    cLocalListener.BeginConnect(m_strServerIP, (int)m_usServerPort, m_connectAyncCallback, cLocalListener);

                    // The timeout is in milliseconds, because WaitOne takes an int. A true result
                    // only means ConnectCallbackFunc ran. The callback sets the event after
                    // EndConnect, so it signals the end of the attempt, whether or not it
                    // succeeded, and Connected tells which.
                    if (m_connectResetEvent.WaitOne(m_iSocketTimeout) == true && cLocalListener.Connected)
                    {
                        // Only a TcpClient that reports Connected is wrapped and stored in
                        // m_socket.
                        m_socket = new ClientSocket(cLocalListener);
                        // Both handlers are attached before IssueRecvPacketHeader is called, so
                        // they are in place for anything the socket reports from then on.
                        m_socket.RecvPacketHandler = new RecvPacketHandler(OnRecvPacket);
                        m_socket.ErrHandler = new ErrorHandler(OnErrorHandler);
                        m_socket.IssueRecvPacketHeader();

                        uiError = 0;
                    }
                    else
                    {
                        // Reached on a timed-out or failed connect. The unconnected client is
                        // closed and m_socket stays null, so the next request tries again.
                        cLocalListener.Close();
                        uiError = 100;
                    }
                }
                catch (Exception e)
                {
                    // Reached when BeginConnect or WaitOne throws, for example on a null server
                    // address or a negative timeout other than -1. The result is the same 100 that
                    // a timeout gives.
                    string strDbg = e.Message;
                    uiError = 100;  // 서버의 연결이 끊어진 상태임을 알려준다.
                }
            }
            return uiError;
        }

        /// <summary>
        /// Runs when BeginConnect completes. The event is set in finally, so the waiting thread is
        /// released even if EndConnect throws.
        /// </summary>
        private void ConnectCallbackFunc(IAsyncResult ar)
        {
            try
            {
                // AsyncState is the TcpClient that GetConnectedSocket passed to BeginConnect.
                TcpClient Socket = (TcpClient)ar.AsyncState;
                // When the TcpClient has no underlying Socket, EndConnect is skipped, and the
                // finally block still signals the waiter.
                if (Socket.Client != null)
                {
                    Socket.EndConnect(ar);
                }
            }
            catch (Exception)
            {
                // A failed connect leaves the TcpClient unconnected; the waiting thread sees that.
            }
            finally
            {
                m_connectResetEvent.Set();
            }
        }

        /// <summary>
        /// Sends packet on socket and, when bLock is true, waits up to m_iSocketTimeout for
        /// OnRecvPacket or OnErrorHandler to signal; it returns 0, or 300 after a timeout. With
        /// bLock false the event is set before the send, so WaitOne returns at once and the result
        /// is 0. Every caller in this class passes false, so request methods return once the packet
        /// is handed to ClientSocket, and the reply reaches the program only through
        /// UIRecvPacketHandler.
        /// </summary>
        private uint SendSmartPacket(ClientSocket socket, SmartPacket packet, bool bLock)
        {
            uint uiError = 0;

            // The Reset comes before SendPacket, so a reply that arrives quickly still leaves the
            // event set for the WaitOne below.
            if (bLock == true)
                m_sendRecvResetEvent.Reset();
            else
                m_sendRecvResetEvent.Set();
            
            // Exceptions from SendPacket are not caught here. They leave the request method, and
            // m_lockSocket is released as its lock block exits.
            socket.SendPacket(packet);

            if (m_sendRecvResetEvent.WaitOne(m_iSocketTimeout) == false)
            {
                // After a timeout the shared m_socket is closed and cleared, so the next request
                // reconnects from scratch.
                m_socket.Close();
                m_socket = null;
                uiError = 300;
            }

            return uiError;
        }

        /// <summary>
        /// Called with each response packet from ClientSocket. The serial is updated first, then
        /// the UI handler runs, then the event is set, and the method returns 0 every time.
        /// </summary>
        private uint OnRecvPacket(MakeResPacket packet)
        {
            // Only a packet with RESULT 0 can change the serial; failed packets still reach the UI
            // handler below.
            if (packet.RESULT == 0)
            {
                // A matching packet is parsed as GDMSLoginRes and its StartSerial is stored. For
                // example, with StartSerial 500 the next request method stores and sends 501.
                if (packet.SVCID == (ushort)SID.C2GDMS && packet.MSGID == 18)
                {
                    GDMSLoginRes resPacket = new GDMSLoginRes(packet);
                    m_usSerial = resPacket.StartSerial;
                }
            }

            if (m_uiRecvPacketHandler != null)
            {
                m_uiRecvPacketHandler(packet);
            }

            // Set only after the UI handler returns, so a sender waiting with bLock true resumes
            // once the handler has processed the reply.
            m_sendRecvResetEvent.Set();
            return 0;
        }

        private void OnErrorHandler(uint uiError)
        {
            // Set before the UI handler is called, so a sender waiting in SendSmartPacket is
            // released even if the handler throws or blocks.
            m_sendRecvResetEvent.Set();
            if (m_uiRecvErrorHandler != null)
            {
                m_uiRecvErrorHandler(uiError);
            }
        }
        #endregion
        #region public function REQ
        /// <summary>
        /// Every request method below follows the same steps: do nothing unless initialized, hold
        /// m_lockSocket for the whole sequence, connect if needed, build a RequestPacket for
        /// service C2GDMS with the next serial, write the payload fields in wire order, and send.
        /// It returns 0 once the packet is handed over, 100 when no connection could be made, or
        /// 300 from the timeout path of SendSmartPacket.
        /// </summary>
        public uint GDMSLoginReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            // Before Initialize this returns 0 with no packet sent, the same value as a successful
            // send.
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    // Opens a connection on the first request, or after the previous socket was
                    // closed or reported disconnected.
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        // The serial is incremented and stored in the same expression, before the
                        // payload is built, so a request that later throws still uses up a serial.
                        // At 65535 the ushort cast wraps it to 0.
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.LOGIN_REQ);
						
						String ssioid = "0100";
						// The first three fields are constants, written the same way on every
						// login: a 2-byte value, the bytes of ssioid with width 4, and a 2-byte
						// zero.
						packet.m_tempBuf.Set2Byte(10);
						packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(ssioid),4);
						packet.m_tempBuf.Set2Byte(0);

                        // Encoding.Default is the system ANSI code page on .NET Framework and
                        // UTF-8 on .NET Core, so non-ASCII text can encode to a different number
                        // of bytes depending on where this runs. A null UserAccountID or UserMDN
                        // makes GetBytes throw ArgumentNullException.
                        packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(cInfo.UserAccountID), GDMSLoginReqFormat.Count.ACCOUNT_ID);
                        packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(cInfo.UserMDN), GDMSLoginReqFormat.Count.MDN);

                        // Returns without waiting for the reply. A successful login reply then
                        // resets m_usSerial through OnRecvPacket before the UI handler sees it.
                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        // The handler runs on the caller's thread with m_lockSocket still held,
                        // and the same 100 is also returned, so a caller that both handles the
                        // callback and checks the result sees the failure twice.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is only the GameID written with Set8Byte. CloverUse, CloverAdd, CharList,
        /// ItemList, RankInitInfo, RankList, LastRankList, GiftNum, GiftList and GiftAllRecv send
        /// the same body and differ only in the message id passed to RequestPacket.
        /// </summary>
        public uint GDMSUserInfoReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.USERINFO_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        // Same failure path as GDMSLoginReq: the handler gets 100 and the method
                        // also returns it.
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, then WeekBestPoint and WeekBestDistance from cRecordInfo, in that
        /// order.
        /// </summary>
        public uint GDMSRecordReflashReq(MyInfo cInfo, RecordInfo cRecordInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.RECORDREFLASH_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        // The record values are written as given; nothing here compares them with
                        // earlier values or checks their range.
                        packet.m_tempBuf.Set4Byte(cRecordInfo.WeekBestPoint);
                        packet.m_tempBuf.Set4Byte(cRecordInfo.WeekBestDistance);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The field order is GameID, clover count, a constant 0, pay type and pay value. CharBuy
        /// and EventReward use the same shape with their own second field, and in all three the
        /// constant zero stays in the third position.
        /// </summary>
        public uint GDMSCloverBuyReq(MyInfo cInfo, uint uiBuyCloverNum, uint uiPayType, uint uiPayValue)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.CLOVERBUY_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        // The uint arguments go out unchanged; a count of 0 is not rejected here
                        // and reaches the server as 0.
                        packet.m_tempBuf.Set4Byte(uiBuyCloverNum);
                        packet.m_tempBuf.Set4Byte(0);
                        packet.m_tempBuf.Set4Byte(uiPayType);
                        packet.m_tempBuf.Set4Byte(uiPayValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the CLOVERUSE_REQ message id.
        /// </summary>
        public uint GDMSCloverUseReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.CLOVERUSE_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the CLOVERADD_REQ message id.
        /// </summary>
        public uint GDMSCloverAddReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.CLOVERADD_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, the gem count, then a constant 0, the same three-field shape as
        /// GDMSCharSelectReq.
        /// </summary>
        public uint GDMSGemAddReq(MyInfo cInfo, uint uiAddGemNum)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.GEMADD_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiAddGemNum);
                        packet.m_tempBuf.Set4Byte(0);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, then three strings (MDN from cInfo, AID and PID from cIAPInfo),
        /// each written with its own width from GDMSRubyBuyReqFormat.Count, then Charge and
        /// ItemNum.
        /// </summary>
        public uint GDMSRubyBuyReq(MyInfo cInfo, IAPInfo cIAPInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.RUBYBUY_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        // Each string is encoded with Encoding.Default, and a null MDN, AID or PID
                        // makes GetBytes throw before anything is sent.
                        packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(cInfo.UserMDN), GDMSRubyBuyReqFormat.Count.MDN);
                        packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(cIAPInfo.AID), GDMSRubyBuyReqFormat.Count.AID);
                        packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(cIAPInfo.PID), GDMSRubyBuyReqFormat.Count.PID);
                        packet.m_tempBuf.Set4Byte(cIAPInfo.Charge);
                        packet.m_tempBuf.Set4Byte(cIAPInfo.ItemNum);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// Same field shape as GDMSCloverBuyReq, with the character id in the second position.
        /// </summary>
        public uint GDMSCharBuyReq(MyInfo cInfo, uint uiCharID, uint uiPayType, uint uiPayValue)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.CHARBUY_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiCharID);
                        packet.m_tempBuf.Set4Byte(0);
                        packet.m_tempBuf.Set4Byte(uiPayType);
                        packet.m_tempBuf.Set4Byte(uiPayValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// Two Set2Byte fields sit between CharID and the pay fields. The ushort parameters match
        /// them, so nothing is narrowed on the way into the packet.
        /// </summary>
        public uint GDMSSkillUpgradeReq(MyInfo cInfo, uint uiCharID, ushort usSkillClass, ushort usUpgradeLevel, uint uiPayType, uint uiPayValue)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.SKILLUPGRADE_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiCharID);
                        packet.m_tempBuf.Set2Byte(usSkillClass);
                        packet.m_tempBuf.Set2Byte(usUpgradeLevel);
                        packet.m_tempBuf.Set4Byte(uiPayType);
                        packet.m_tempBuf.Set4Byte(uiPayValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// Unlike CloverBuy and CharBuy, there is no constant zero: uiBuyItemValue fills the third
        /// position before pay type and pay value.
        /// </summary>
        public uint GDMSItemBuyReq(MyInfo cInfo, uint uiBuyItemID, uint uiBuyItemValue, uint uiPayType, uint uiPayValue)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.ITEMBUY_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiBuyItemID);
                        packet.m_tempBuf.Set4Byte(uiBuyItemValue);
                        packet.m_tempBuf.Set4Byte(uiPayType);
                        packet.m_tempBuf.Set4Byte(uiPayValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the CHARLIST_REQ message id.
        /// </summary>
        public uint GDMSCharListReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.CHARLIST_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the ITEMLIST_REQ message id.
        /// </summary>
        public uint GDMSItemListReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.ITEMLIST_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, the selected character id and a trailing constant 0.
        /// </summary>
        public uint GDMSCharSelectReq(MyInfo cInfo, uint uiSelectCharID)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.CHARSELECT_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiSelectCharID);
                        packet.m_tempBuf.Set4Byte(0);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, item id and item value, written as given.
        /// </summary>
        public uint GDMSItemUseReq(MyInfo cInfo, uint uiUseItemID, uint uiUseItemValue)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.ITEMUSE_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiUseItemID);
                        packet.m_tempBuf.Set4Byte(uiUseItemValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, four counts, then one account-id entry for each element of
        /// BuddyList.
        /// </summary>
        public uint GDMSBuddyReflashReq(MyInfo cInfo, uint uiPageCnt, uint uiTotalPageCnt, uint uiUserCnt, uint uiTotalUserCnt, System.Collections.ArrayList BuddyList)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.BUDDYREFLASH_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        // The four counts are written as given; nothing here checks uiUserCnt
                        // against BuddyList.Count.
                        packet.m_tempBuf.Set4Byte(uiPageCnt);
                        packet.m_tempBuf.Set4Byte(uiTotalPageCnt);
                        packet.m_tempBuf.Set4Byte(uiUserCnt);
                        packet.m_tempBuf.Set4Byte(uiTotalUserCnt);
                        
                        // 친구 ID
                        foreach (string bAccountID in BuddyList)
                        {
                            // The foreach casts each element to string, so a non-string element
                            // throws InvalidCastException and a null one makes GetBytes throw, in
                            // both cases after the serial has been used. With three names, three
                            // entries are written, each with width
                            // GDMSBuddyReflashInfo.Count.USER_ACCOUNT_ID.
                            packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(bAccountID), GDMSBuddyReflashInfo.Count.USER_ACCOUNT_ID);
                        }


                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the RANKINITINFO_REQ message id.
        /// </summary>
        public uint GDMSRankInitInfoReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.RANKINITINFO_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the RANKLIST_REQ message id.
        /// </summary>
        public uint GDMSRankListReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.RANKLIST_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the LASTRANKLIST_REQ message id.
        /// </summary>
        public uint GDMSLastRankListReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.LASTRANKLIST_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, reward type and reward value, written as given.
        /// </summary>
        public uint GDMSInviteRewardReq(MyInfo cInfo, uint uiRewardType, uint uiRewardValue)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.INVITEREWARD_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiRewardType);
                        packet.m_tempBuf.Set4Byte(uiRewardValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the GIFTNUM_REQ message id.
        /// </summary>
        public uint GDMSGiftNumReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.GIFTNUM_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the GIFTLIST_REQ message id.
        /// </summary>
        public uint GDMSGiftListReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.GIFTLIST_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is the sender's GameID, the recipient's SendGameID, the sender's nickname,
        /// then item id and item value from cGiftInfo.
        /// </summary>
        public uint GDMSGiftSendReq(MyInfo cInfo, GiftInfo cGiftInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.GIFTSEND_REQ);
						// Writes four values to standard output on every call, after the packet is
						// created and before the payload is filled, whether or not the send that
						// follows succeeds.
						Console.WriteLine("GDMSGiftSendReq : Clover send, GameID = {0}", cInfo.GameID);
						Console.WriteLine("GDMSGiftSendReq : Clover send, SendGameID = {0}", cGiftInfo.SendGameID);
						Console.WriteLine("GDMSGiftSendReq : Clover send, ItemID = {0}", cGiftInfo.ItemID);
						Console.WriteLine("GDMSGiftSendReq : Clover send, ItemValue = {0}", cGiftInfo.ItemValue);
                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set8Byte(cGiftInfo.SendGameID);
                        // The nickname comes from cInfo, not from cGiftInfo, and is encoded with
                        // Encoding.Default into the USER_NICK_NAME width; a null nickname makes
                        // GetBytes throw.
                        packet.m_tempBuf.SetBuffer(Encoding.Default.GetBytes(cInfo.UserNickName), GDMSGiftSendInfo.Count.USER_NICK_NAME);
                        packet.m_tempBuf.Set4Byte(cGiftInfo.ItemID);
                        packet.m_tempBuf.Set4Byte(cGiftInfo.ItemValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// The payload is GameID, then SendGameID, SendTime, ItemID and ItemValue from cGiftInfo,
        /// then a trailing constant 0.
        /// </summary>
        public uint GDMSGiftRecvReq(MyInfo cInfo, GiftInfo cGiftInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.GIFTRECV_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set8Byte(cGiftInfo.SendGameID);
                        packet.m_tempBuf.Set4Byte(cGiftInfo.SendTime);
                        packet.m_tempBuf.Set4Byte(cGiftInfo.ItemID);
                        packet.m_tempBuf.Set4Byte(cGiftInfo.ItemValue);
                        packet.m_tempBuf.Set4Byte(0);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// A GameID-only body like GDMSUserInfoReq, sent under the GIFTALLRECV_REQ message id.
        /// </summary>
        public uint GDMSGiftAllRecvReq(MyInfo cInfo)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.GIFTALLRECV_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }

        /// <summary>
        /// Same field shape as GDMSCloverBuyReq: GameID, event flag, a constant 0, reward type and
        /// reward value.
        /// </summary>
        public uint GDMSEventRewardReq(MyInfo cInfo, uint uiEventFlag, uint uiRewardType, uint uiRewardValue)
        {
            uint uiSendError = 0;
            if (m_bInitialized == true)
            {
                lock (m_lockSocket)
                {
                    uiSendError = GetConnectedSocket();
                    if (uiSendError == 0)
                    {
                        RequestPacket packet = new RequestPacket(m_socket.tcpClient,m_usSerial = (ushort)(m_usSerial + (ushort)1), (ushort)SID.C2GDMS, (int)C2GDMS_MID.EVENTREWARD_REQ);

                        packet.m_tempBuf.Set8Byte(cInfo.GameID);
                        packet.m_tempBuf.Set4Byte(uiEventFlag);
                        packet.m_tempBuf.Set4Byte(0);
                        packet.m_tempBuf.Set4Byte(uiRewardType);
                        packet.m_tempBuf.Set4Byte(uiRewardValue);

                        uiSendError = SendSmartPacket(m_socket, packet, false);
                        if (uiSendError == 200)
                        {
                            uiSendError = SendSmartPacket(m_socket, packet, false);
                        }
                    }
                    else
                    {
                        // Same failure path as every other request method: the handler gets 100
                        // and the method also returns it.
                        uiSendError = 100;  // 서버 연결에 실패하였다.
                        if (m_uiRecvErrorHandler != null)
                        {
                            m_uiRecvErrorHandler(uiSendError);
                        }
                    }
                }
            }
            return uiSendError;
        }
        #endregion
    }
}
