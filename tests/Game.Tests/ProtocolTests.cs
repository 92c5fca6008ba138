/*
 * Tests the client's reply handling without a server. Reply packets are built and encrypted in
 * memory, decoded through ISmartStream and MakeResPacket, and handed to GlobalData.Dispatcher,
 * whose return value and MyInfo fields are checked. The last test points ClientNetMgr at a
 * loopback port where nothing listens.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RenbeTra.NetworkLib;
using RenbeTra.NetworkLib.Network;
using Xunit;

/// <summary>Replies made with the project's own packet classes, applied by GlobalData.Dispatcher.</summary>
public class ProtocolTests
{
	/// <summary>An encrypted reply (second header and body) decoded back into a MakeResPacket, as ClientSocket does.</summary>
	static MakeResPacket Reply(C2GDMS_MID mid, ERR result, byte[] body)
	{
		MsgHeaderSecond header = new MsgHeaderSecond();
		header.SVCID = (ushort)SID.C2GDMS;
		header.MSGID = (ushort)mid;
		header.RESULT = (ushort)result;
		// The first 24 bytes hold the header's bytes and the body follows them. A 112-byte
		// user-info body gives a 136-byte packet.
		byte[] plain = new byte[24 + body.Length];
		Array.Copy(header.GetBytes(), plain, 24);
		Array.Copy(body, 0, plain, 24, body.Length);
		byte[] wire = new byte[plain.Length];
		Cryptor.JvEncryption(new long[] { (long)DEFINE.PRIVATE_KEY[0], (long)DEFINE.PRIVATE_KEY[1] }, plain.Length, plain, wire);
		ISmartStream stream = new ISmartStream();
		stream.DoDecryption(wire, 1, 1, (ushort)wire.Length);
		return new MakeResPacket(stream, wire.Length);
	}

	static byte[] UserInfo(ulong gameId, uint clovers, uint gems, uint rubies)
	{
		// The body is an 8-byte game id, a zeroed 64-byte block and ten 4-byte values, 8 + 64 + 40
		// = 112 bytes. The first three values are clovers, gems and rubies. The fourth is asserted
		// as SelectCharID. The rest pass through unchecked.
		TempBuffer body = new TempBuffer();
		body.Set8Byte(gameId);
		body.SetBuffer(new byte[64], 64);
		foreach (uint v in new uint[] { clovers, gems, rubies, 10001, 0, 0, 900, 300, 500, 200 }) body.Set4Byte(v);
		byte[] bytes = new byte[body.Size];
		// Only the Size bytes written are copied out of the buffer.
		Array.Copy(body.Buffer, bytes, body.Size);
		return bytes;
	}

	[Fact]
	public void DispatcherAppliesUserInfoToMyInfo()
	{
		MakeResPacket packet = Reply(C2GDMS_MID.USERINFO_RES, ERR.SUCCESS, UserInfo(77, 3, 120, 45));
		int result = GlobalData._GData.Dispatcher(packet);
		Assert.Equal((int)NetBadukLib.Define.BAN_TYPE.NONE, result);
		Assert.Equal(77UL, GlobalData._GData.MyInfo.GameID);
		Assert.Equal(3U, GlobalData._GData.MyInfo.CloverNum);
		Assert.Equal(120U, GlobalData._GData.MyInfo.GemNum);
		Assert.Equal(45U, GlobalData._GData.MyInfo.RubyNum);
		Assert.Equal(10001U, GlobalData._GData.MyInfo.SelectCharID);
	}

	[Fact]
	public void DispatcherLeavesMyInfoOnARefusal()
	{
		// A known non-zero count before the refused reply makes an overwrite with the reply's 0
		// visible.
		GlobalData._GData.MyInfo.CloverNum = 4;
		MakeResPacket packet = Reply(C2GDMS_MID.USERINFO_RES, ERR.LACK_CLOVER, UserInfo(77, 0, 0, 0));
		Assert.Equal((int)NetBadukLib.Define.BAN_TYPE.UNKNOWN_ERROR, GlobalData._GData.Dispatcher(packet));
		Assert.Equal(4U, GlobalData._GData.MyInfo.CloverNum);
	}

	[Fact]
	public void ARefusedConnectFailsTheRequest()
	{
		// Binding port 0 gets a free port from the system. Stopping the listener at once leaves
		// that port refusing connections. The request call is then expected to return 100.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		ClientNetMgr net = ClientNetMgr.Instance;
		net.Uninitialize();
		net.Initialize("127.0.0.1", (ushort)port, 3000);
		try
		{
			Assert.Equal(100U, net.GDMSCloverUseReq(GlobalData._GData.MyInfo));
			Thread.Sleep(200);
		}
		finally { net.Uninitialize(); }
	}
}
