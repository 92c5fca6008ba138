/*
 * Request packet whose body is written into m_tempBuf. On encoding, the first Size bytes of that
 * buffer are copied out, wrapped by MakeReqPacket with the client, service and message IDs and the
 * serial, and written to the stream.
 */
using System;
using System.Net.Sockets;
using RenbeTra.NetworkLib.Network;

namespace RenbeTra.NetworkLib {
	public class RequestPacket : SmartPacket {
		public TempBuffer m_tempBuf;
		private ushort m_usSerial;
		private TcpClient m_tcpClient;
		private ushort m_usSVCID;
		private ushort m_usMSGID;

		public RequestPacket(TcpClient client, ushort usSerial, ushort usSvcID, ushort usMsgID) {
			m_tcpClient = client;
			m_usSerial = usSerial;
			m_usSVCID = usSvcID;
			m_usMSGID = usMsgID;
			m_tempBuf = new TempBuffer();
		}

		public override void DoEncoding(ref OSmartStream stream) {
			byte[] body = new byte[m_tempBuf.Size];
			Array.Copy(m_tempBuf.Buffer, 0, body, 0, m_tempBuf.Size);
			MakeReqPacket reqPacket = new MakeReqPacket(body, m_tcpClient, m_usSVCID, m_usMSGID, m_usSerial);
			stream.EncodeBuffer(reqPacket.GetBytes());
		}
	}
}
