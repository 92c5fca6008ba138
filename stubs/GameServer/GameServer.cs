// Stand-in for the game's TCP server (the game-data service SID.C2GDMS): listens on 127.0.0.1, ports 18581-18590,
// reads and writes packets with the game's own RenbeTra.NetworkLib classes and answers the 26 C2GDMS_MID requests
// in order, stateless per connection (every request carries the GameID), over accounts kept in memory.
// Starting balances and starting accounts come from accounts.txt beside the assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RenbeTra.NetworkLib.Network;

namespace GameServerStandIn
{
	public class Server
	{
		const uint RecoverSeconds = 420, AutoCloverMax = 5, GiftCooldown = 3600, GiftBoxSize = 100, CloverItem = 1000;
		const int PageRows = 90, FirstPort = 18581, PortCount = 10;
		const long Week = 7 * 86400, MondayOffset = 4 * 86400;	// 1970-01-05 was a Monday: weekly ranks reset Monday 00:00 UTC
		static readonly long[] Key = { (long)DEFINE.PRIVATE_KEY[0], (long)DEFINE.PRIVATE_KEY[1] };

		/// <summary>The server's "now" (UTC); tests move it to try clover recovery, gift cooldowns and weekly resets.</summary>
		public Func<DateTime> Clock { get; set; } = () => DateTime.UtcNow;

		class Account
		{
			public string Id, Nick;
			public ulong GameID;
			public uint Clovers, Gems, Rubies, RecoverTime, SelectChar, EventFlag;
			public uint TotalPoint, TotalDistance, WeekPoint, WeekDistance, LastPoint, LastDistance;
			public long WeekNo;
			public bool RankInit, InviteRewarded, EventRewarded;
			public SortedDictionary<uint, ushort[]> Chars = new SortedDictionary<uint, ushort[]>();
			public SortedDictionary<uint, uint> Items = new SortedDictionary<uint, uint>();
			public List<Gift> Gifts = new List<Gift>();
			public List<string> Friends = new List<string>();
			public Dictionary<ulong, uint> NextGift = new Dictionary<ulong, uint>();	// receiver GameID -> time a gift may go again
		}

		class Gift { public ulong From; public string Name; public uint Time, Item, Value; }

		class Refusal : Exception { public ERR Code; public Refusal(ERR code) { Code = code; } }

		readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		readonly Dictionary<ulong, Account> byGameID = new Dictionary<ulong, Account>();
		readonly List<TcpListener> listeners = new List<TcpListener>();
		readonly List<TcpClient> clients = new List<TcpClient>();
		uint startClovers = 5, startGems = 1000, startRubies = 100, startChar = 10000;
		volatile bool stopped;

		/// <summary>Loads the data file (null: accounts.txt beside this assembly) and listens on 127.0.0.1:18581-18590.</summary>
		public static Server Start(string dataFile = null)
		{
			Server server = new Server();
			server.Load(dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "accounts.txt"));
			for (int i = 0; i < PortCount; i++)
			{
				TcpListener listener = new TcpListener(IPAddress.Loopback, FirstPort + i);
				try { listener.Start(); }
				catch (SocketException) { server.Stop(); throw; }
				server.listeners.Add(listener);
				new Thread(() => server.AcceptLoop(listener)) { IsBackground = true }.Start();
			}
			return server;
		}

		public void Stop()
		{
			stopped = true;
			foreach (TcpListener listener in listeners) listener.Stop();
			lock (clients) foreach (TcpClient client in clients) client.Close();
		}

		uint Now { get { return (uint)(Clock() - DateTime.UnixEpoch).TotalSeconds; } }

		void Load(string file)
		{
			uint now = Now;
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
				string[] f = line.Split('|');
				if (f[0] == "start")
				{
					startClovers = uint.Parse(f[1]); startGems = uint.Parse(f[2]); startRubies = uint.Parse(f[3]); startChar = uint.Parse(f[4]);
				}
				else if (f[0] == "account")
				{
					Account a = ById(f[1], true);
					a.Nick = f[2];
					a.WeekPoint = uint.Parse(f[3]); a.WeekDistance = uint.Parse(f[4]);
					a.TotalPoint = uint.Parse(f[5]); a.TotalDistance = uint.Parse(f[6]);
					a.LastPoint = uint.Parse(f[7]); a.LastDistance = uint.Parse(f[8]);
				}
				else if (f[0] == "gift")
				{
					Account from = ById(f[2], true);
					Account to = ById(f[1], true);
					to.Gifts.Add(new Gift { From = from.GameID, Name = from.Nick, Time = now - (uint)to.Gifts.Count, Item = uint.Parse(f[3]), Value = uint.Parse(f[4]) });
				}
			}
		}

		// Finds an account by account id, creating it with the start balances when asked.
		Account ById(string id, bool create)
		{
			Account a;
			if (!accounts.TryGetValue(id, out a))
			{
				if (!create) return null;
				a = new Account { Id = id, Nick = id, GameID = StableID(id), Clovers = startClovers, Gems = startGems, Rubies = startRubies,
					RecoverTime = Now, SelectChar = startChar, WeekNo = WeekOf(Now) };
				a.Chars[startChar] = new ushort[5];
				accounts[id] = a;
				byGameID[a.GameID] = a;
			}
			Roll(a);
			return a;
		}

		Account ByGameID(ulong gameID)
		{
			Account a;
			if (!byGameID.TryGetValue(gameID, out a)) throw new Refusal(ERR.WRONG_REQEST);
			Roll(a);
			return a;
		}

		// GameID: 64-bit FNV-1a of the account id, so the same account gets the same non-zero id in every run.
		static ulong StableID(string id)
		{
			ulong h = 14695981039346656037;
			foreach (byte b in Encoding.UTF8.GetBytes(id)) h = (h ^ b) * 1099511628211;
			return h == 0 ? 1 : h;
		}

		static long WeekOf(uint time) { return (time - MondayOffset) / Week; }

		// A new week moves this week's best to last week's (zero if a week was skipped) and flags RANKINITINFO.
		void Roll(Account a)
		{
			long week = WeekOf(Now);
			if (a.WeekNo == week) return;
			bool previous = a.WeekNo == week - 1;
			a.LastPoint = previous ? a.WeekPoint : 0;
			a.LastDistance = previous ? a.WeekDistance : 0;
			a.WeekPoint = a.WeekDistance = 0;
			a.WeekNo = week;
			a.RankInit = true;
		}

		void AcceptLoop(TcpListener listener)
		{
			try
			{
				while (!stopped)
				{
					TcpClient client = listener.AcceptTcpClient();
					lock (clients) clients.Add(client);
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		// One connection: read a request, answer it (one packet, or one per page), repeat until the peer closes.
		void Serve(TcpClient client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				while (true)
				{
					byte[] head = new byte[DEFINE.F_HEADER_LEN];
					stream.ReadExactly(head);
					MsgHeaderFirst first = new MsgHeaderFirst(head);
					ulong magic = (ulong)first.MAGICNUMBER, time = first.CURTIME;
					Cryptor.conv_mix_to_header(ref magic, ref time);
					if ((long)magic != DEFINE.MAGICNUM || first.TOTLEN < DEFINE.F_HEADER_LEN + DEFINE.S_HEADER_LEN) break;
					int len = first.TOTLEN - DEFINE.F_HEADER_LEN;
					byte[] data = new byte[len], plain = new byte[len];
					stream.ReadExactly(data);
					Cryptor.JvDecryption(Key, len, data, plain);
					MsgHeaderSecond second = new MsgHeaderSecond(plain);
					TempBuffer body = new TempBuffer();
					body.Buffer = plain.Skip(DEFINE.S_HEADER_LEN).ToArray();

					List<byte[]> replies;
					ERR result = ERR.SUCCESS;
					try
					{
						lock (accounts) replies = Handle((C2GDMS_MID)second.MSGID, body);
					}
					catch (Exception e) when (e is Refusal || e is OverflowException)
					{
						result = e is Refusal ? ((Refusal)e).Code : ERR.WRONG_REQEST;
						replies = new List<byte[]> { new byte[ReplySize((C2GDMS_MID)second.MSGID)] };
					}
					foreach (byte[] reply in replies)
					{
						byte[] packet = new MakeReqPacket(reply, client, (ushort)SID.C2GDMS, (ushort)(second.MSGID + 1), second.SERIAL).GetBytes();
						if (result != ERR.SUCCESS) SetResult(packet, (ushort)result);
						stream.Write(packet);
					}
				}
			}
			catch (Exception e)
			{
				if (!stopped && !(e is IOException || e is SocketException || e is ObjectDisposedException)) Console.Error.WriteLine(e);
			}
			client.Close();
			lock (clients) clients.Remove(client);
		}

		// MakeReqPacket always writes RESULT 0: decrypt its second header, write the code, encrypt again.
		static void SetResult(byte[] packet, ushort result)
		{
			int len = packet.Length - DEFINE.F_HEADER_LEN;
			byte[] plain = new byte[len], crypt = new byte[len];
			Array.Copy(packet, DEFINE.F_HEADER_LEN, crypt, 0, len);
			Cryptor.JvDecryption(Key, len, crypt, plain);
			BitConverter.GetBytes(result).CopyTo(plain, 6);
			Cryptor.JvEncryption(Key, len, plain, crypt);
			Array.Copy(crypt, 0, packet, DEFINE.F_HEADER_LEN, len);
		}

		// Full reply body size of each message (paged lists: their 24-byte prefix), used for zero-filled error replies.
		static int ReplySize(C2GDMS_MID mid)
		{
			switch (mid)
			{
				case C2GDMS_MID.LOGIN_REQ: return 32;
				case C2GDMS_MID.USERINFO_REQ: return 112;
				case C2GDMS_MID.RUBYBUY_REQ: return 104;
				case C2GDMS_MID.GIFTRECV_REQ: return 40;
				case C2GDMS_MID.CHARBUY_REQ: case C2GDMS_MID.SKILLUPGRADE_REQ: return 32;
				case C2GDMS_MID.CLOVERUSE_REQ: case C2GDMS_MID.CLOVERADD_REQ: case C2GDMS_MID.GEMADD_REQ: case C2GDMS_MID.CHARSELECT_REQ:
				case C2GDMS_MID.ITEMUSE_REQ: case C2GDMS_MID.RANKINITINFO_REQ: case C2GDMS_MID.GIFTNUM_REQ: case C2GDMS_MID.GIFTALLRECV_REQ: return 16;
				default: return 24;
			}
		}

		static void Check(bool ok, ERR code) { if (!ok) throw new Refusal(code); }

		static string Str(TempBuffer r, int size)
		{
			byte[] b = r.GetBuffer(size);
			int n = Array.IndexOf(b, (byte)0);
			return Encoding.UTF8.GetString(b, 0, n < 0 ? size : n);
		}

		static void SetStr(TempBuffer w, string s, int size) { w.SetBuffer(Encoding.UTF8.GetBytes(s ?? ""), size); }

		static List<byte[]> One(TempBuffer w) { return new List<byte[]> { w.Buffer.Take(w.Size).ToArray() }; }

		static TempBuffer Reply(Account a) { TempBuffer w = new TempBuffer(); w.Set8Byte(a.GameID); return w; }

		// A paged list: GameID, PageCnt (1-based), TotalPageCnt (at least 1), rows on the page, all rows; then the rows.
		static List<byte[]> Pages<T>(Account a, List<T> rows, Action<TempBuffer, T> row)
		{
			List<byte[]> pages = new List<byte[]>();
			int total = Math.Max(1, (rows.Count + PageRows - 1) / PageRows);
			for (int p = 0; p < total; p++)
			{
				List<T> part = rows.Skip(p * PageRows).Take(PageRows).ToList();
				TempBuffer w = Reply(a);
				w.Set4Byte((uint)p + 1); w.Set4Byte((uint)total); w.Set4Byte((uint)part.Count); w.Set4Byte((uint)rows.Count);
				foreach (T t in part) row(w, t);
				pages.AddRange(One(w));
			}
			return pages;
		}

		static void Pay(Account a, uint payType, uint value)
		{
			if (payType == 0) { Check(a.Gems >= value, ERR.LACK_GEM); a.Gems -= value; }
			else { Check(a.Rubies >= value, ERR.LACK_RUBY); a.Rubies -= value; }
		}

		// Reward types (invite, event): 1 ruby, 2 gem, 3 clover.
		static void Grant(Account a, uint type, uint value)
		{
			if (type == 1) a.Rubies += value;
			else if (type == 2) a.Gems += value;
			else if (type == 3) a.Clovers += value;
		}

		static void Receive(Account a, Gift g)
		{
			if (g.Item == CloverItem) a.Clovers += g.Value;
			else a.Items[g.Item] = (a.Items.ContainsKey(g.Item) ? a.Items[g.Item] : 0) + g.Value;
		}

		static List<byte[]> CharReply(Account a, uint charID)
		{
			TempBuffer w = Reply(a);
			w.Set4Byte(charID);
			foreach (ushort level in a.Chars[charID]) w.Set2Byte(level);
			w.Set2Byte(0); w.Set4Byte(a.Gems); w.Set4Byte(a.Rubies);
			return One(w);
		}

		// Self first, then the registered friends the last BUDDYREFLASH named.
		List<Account> Ranked(Account a)
		{
			return new[] { a }.Concat(a.Friends.Select(id => ById(id, false)).Where(f => f != null && f != a)).ToList();
		}

		List<byte[]> Handle(C2GDMS_MID mid, TempBuffer r)
		{
			uint now = Now;
			if (mid == C2GDMS_MID.LOGIN_REQ)
			{
				r.Get2Byte(); r.GetBuffer(4); r.Get2Byte();
				string id = Str(r, 64);
				Check(id.Length > 0, ERR.WRONG_REQEST);
				Account user = ById(id, true);
				TempBuffer w = new TempBuffer();
				w.Set8Byte(0); w.Set8Byte(0); w.Set2Byte(0); w.Set2Byte(0);
				w.Set4Byte((uint)((WeekOf(now) + 1) * Week + MondayOffset - now));
				w.Set8Byte(user.GameID);
				return One(w);
			}
			Account a = ByGameID(r.Get8Byte());
			TempBuffer o = Reply(a);
			switch (mid)
			{
				case C2GDMS_MID.USERINFO_REQ:
					SetStr(o, a.Id, 64);
					foreach (uint v in new[] { a.Clovers, a.Gems, a.Rubies, a.SelectChar, a.RecoverTime, a.EventFlag,
						a.TotalPoint, a.TotalDistance, a.WeekPoint, a.WeekDistance }) o.Set4Byte(v);
					return One(o);
				case C2GDMS_MID.RECORDREFLASH_REQ:
				{
					uint point = r.Get4Byte(), distance = r.Get4Byte();
					a.TotalPoint = Math.Max(a.TotalPoint, point); a.TotalDistance = Math.Max(a.TotalDistance, distance);
					a.WeekPoint = Math.Max(a.WeekPoint, point); a.WeekDistance = Math.Max(a.WeekDistance, distance);
					o.Set4Byte(a.TotalPoint); o.Set4Byte(a.TotalDistance); o.Set4Byte(a.WeekPoint); o.Set4Byte(a.WeekDistance);
					return One(o);
				}
				case C2GDMS_MID.CLOVERBUY_REQ:
				{
					uint count = r.Get4Byte(); r.Get4Byte();
					uint payType = r.Get4Byte();
					Pay(a, payType, r.Get4Byte());
					a.Clovers += count;
					o.Set4Byte(a.Clovers); o.Set4Byte(0); o.Set4Byte(a.Gems); o.Set4Byte(a.Rubies);
					return One(o);
				}
				case C2GDMS_MID.CLOVERUSE_REQ:
					Check(a.Clovers > 0, ERR.LACK_CLOVER);
					if (a.Clovers == AutoCloverMax) a.RecoverTime = now;	// dropping below 5 starts the recovery clock
					a.Clovers--;
					o.Set4Byte(a.Clovers); o.Set4Byte(a.RecoverTime);
					return One(o);
				case C2GDMS_MID.CLOVERADD_REQ:
				{
					Check(a.Clovers < AutoCloverMax, ERR.MAX_AUTOADD_CLOVERNUM);
					uint periods = now > a.RecoverTime ? (now - a.RecoverTime) / RecoverSeconds : 0;
					Check(periods > 0, ERR.NOT_RECOVERTIME);
					a.Clovers = Math.Min(AutoCloverMax, a.Clovers + periods);
					a.RecoverTime += periods * RecoverSeconds;
					o.Set4Byte(a.Clovers); o.Set4Byte(a.RecoverTime);
					return One(o);
				}
				case C2GDMS_MID.GEMADD_REQ:
				{
					uint gems = r.Get4Byte();
					a.Gems += gems;
					o.Set4Byte(gems); o.Set4Byte(a.Gems);
					return One(o);
				}
				case C2GDMS_MID.RUBYBUY_REQ:
				{
					string mdn = Str(r, 16), aid = Str(r, 32), pid = Str(r, 32);
					uint charge = r.Get4Byte(), rubies = r.Get4Byte();
					a.Rubies += rubies;
					SetStr(o, mdn, 16); SetStr(o, aid, 32); SetStr(o, pid, 32);
					o.Set4Byte(charge); o.Set4Byte(rubies); o.Set4Byte(a.Rubies); o.Set4Byte(0);
					return One(o);
				}
				case C2GDMS_MID.CHARBUY_REQ:
				{
					uint charID = r.Get4Byte(); r.Get4Byte();
					uint payType = r.Get4Byte(), price = r.Get4Byte();
					Check(!a.Chars.ContainsKey(charID), ERR.EXIST_CHAR);
					Pay(a, payType, price);
					a.Chars[charID] = new ushort[5];	// a new character starts with every skill at level 0
					return CharReply(a, charID);
				}
				case C2GDMS_MID.SKILLUPGRADE_REQ:
				{
					uint charID = r.Get4Byte();
					ushort skill = r.Get2Byte(), level = r.Get2Byte();
					uint payType = r.Get4Byte(), price = r.Get4Byte();
					Check(a.Chars.ContainsKey(charID), ERR.NOTEXIST_CHAR);
					Check(skill >= 1 && skill <= 5, ERR.INVALID_SKILLCLASS);
					Pay(a, payType, price);
					a.Chars[charID][skill - 1] = level;
					return CharReply(a, charID);
				}
				case C2GDMS_MID.ITEMBUY_REQ:
				{
					uint item = r.Get4Byte(), count = r.Get4Byte(), payType = r.Get4Byte(), price = r.Get4Byte();
					Pay(a, payType, price);
					Receive(a, new Gift { Item = item, Value = count });
					o.Set4Byte(item); o.Set4Byte(a.Items[item]); o.Set4Byte(a.Gems); o.Set4Byte(a.Rubies);
					return One(o);
				}
				case C2GDMS_MID.CHARLIST_REQ:
					return Pages(a, a.Chars.ToList(), (w, c) => { w.Set4Byte(c.Key); foreach (ushort l in c.Value) w.Set2Byte(l); w.Set2Byte(0); });
				case C2GDMS_MID.ITEMLIST_REQ:
					return Pages(a, a.Items.ToList(), (w, i) => { w.Set4Byte(i.Key); w.Set4Byte(i.Value); });
				case C2GDMS_MID.CHARSELECT_REQ:
				{
					uint charID = r.Get4Byte();
					Check(a.Chars.ContainsKey(charID), ERR.NOTEXIST_CHAR);
					a.SelectChar = charID;
					o.Set4Byte(charID); o.Set4Byte(0);
					return One(o);
				}
				case C2GDMS_MID.ITEMUSE_REQ:
				{
					uint item = r.Get4Byte(), count = r.Get4Byte();
					Check(a.Items.ContainsKey(item), ERR.NOTEXIST_ITEM);
					Check(a.Items[item] >= count, ERR.LACK_ITEM);
					a.Items[item] -= count;
					o.Set4Byte(item); o.Set4Byte(a.Items[item]);
					return One(o);
				}
				case C2GDMS_MID.BUDDYREFLASH_REQ:
				{
					// One reply page per request page, with only the account ids this server knows (the asker's own included).
					uint page = r.Get4Byte(), pages = r.Get4Byte(), count = r.Get4Byte(), total = r.Get4Byte();
					if (page == 1) a.Friends.Clear();
					List<Account> found = new List<Account>();
					for (uint i = 0; i < count; i++)
					{
						Account f = ById(Str(r, 64), false);
						if (f != null) { found.Add(f); a.Friends.Add(f.Id); }
					}
					o.Set4Byte(page); o.Set4Byte(pages); o.Set4Byte((uint)found.Count); o.Set4Byte(total);
					foreach (Account f in found)
					{
						o.Set8Byte(f.GameID); SetStr(o, f.Id, 64);
						o.Set4Byte(a.NextGift.ContainsKey(f.GameID) ? a.NextGift[f.GameID] : 0); o.Set4Byte(0);
					}
					return One(o);
				}
				case C2GDMS_MID.RANKINITINFO_REQ:
					o.Set4Byte(a.RankInit ? 1u : 0u); o.Set4Byte(0);
					a.RankInit = false;
					return One(o);
				case C2GDMS_MID.RANKLIST_REQ:
					return Pages(a, Ranked(a), (w, f) => { w.Set8Byte(f.GameID); w.Set4Byte(f.WeekPoint); w.Set4Byte(f.WeekDistance); });
				case C2GDMS_MID.LASTRANKLIST_REQ:
					return Pages(a, Ranked(a), (w, f) => { w.Set8Byte(f.GameID); w.Set4Byte(f.LastPoint); w.Set4Byte(f.LastDistance); });
				case C2GDMS_MID.INVITEREWARD_REQ:
				{
					uint type = r.Get4Byte(), value = r.Get4Byte();
					Check(!a.InviteRewarded, ERR.ALREADY_RCV_REWARD);
					a.InviteRewarded = true;
					Grant(a, type, value);
					o.Set4Byte(a.Clovers); o.Set4Byte(a.Gems); o.Set4Byte(a.Rubies); o.Set4Byte(0);
					return One(o);
				}
				case C2GDMS_MID.GIFTNUM_REQ:
					o.Set4Byte((uint)a.Gifts.Count); o.Set4Byte(0);
					return One(o);
				case C2GDMS_MID.GIFTLIST_REQ:
					return Pages(a, a.Gifts, (w, g) => { w.Set8Byte(g.From); SetStr(w, g.Name, 64); w.Set4Byte(g.Time); w.Set4Byte(g.Item); w.Set4Byte(g.Value); w.Set4Byte(0); });
				case C2GDMS_MID.GIFTSEND_REQ:
				{
					ulong to = r.Get8Byte();
					string nick = Str(r, 64);
					uint item = r.Get4Byte(), value = r.Get4Byte();
					Account receiver;
					Check(byGameID.TryGetValue(to, out receiver), ERR.NONREGI_FRIUSERID);
					Check(!a.NextGift.ContainsKey(to) || now >= a.NextGift[to], ERR.WRONG_REQEST);	// still cooling down
					Check(receiver.Gifts.Count < GiftBoxSize, ERR.GIFTFULL);
					receiver.Gifts.Add(new Gift { From = a.GameID, Name = nick, Time = now, Item = item, Value = value });
					a.NextGift[to] = now + GiftCooldown;
					o.Set8Byte(to); o.Set4Byte(a.NextGift[to]); o.Set4Byte(0);
					return One(o);
				}
				case C2GDMS_MID.GIFTRECV_REQ:
				{
					ulong from = r.Get8Byte();
					uint time = r.Get4Byte();
					Gift g = a.Gifts.FirstOrDefault(x => x.From == from && x.Time == time);
					Check(g != null, ERR.WRONG_REQEST);
					a.Gifts.Remove(g);
					Receive(a, g);
					o.Set8Byte(g.From); o.Set4Byte(g.Time); o.Set4Byte(g.Item); o.Set4Byte(g.Value); o.Set4Byte(0);
					o.Set4Byte(a.Clovers); o.Set4Byte((uint)a.Gifts.Count);
					return One(o);
				}
				case C2GDMS_MID.GIFTALLRECV_REQ:
					foreach (Gift g in a.Gifts) Receive(a, g);
					a.Gifts.Clear();
					o.Set4Byte(a.Clovers); o.Set4Byte(0);
					return One(o);
				case C2GDMS_MID.EVENTREWARD_REQ:
				{
					uint flag = r.Get4Byte(); r.Get4Byte();
					uint type = r.Get4Byte(), value = r.Get4Byte();
					Check(!a.EventRewarded, ERR.ALREADY_RCV_REWARD);
					a.EventRewarded = true;
					a.EventFlag = flag;
					Grant(a, type, value);
					o.Set4Byte(a.EventFlag); o.Set4Byte(a.Clovers); o.Set4Byte(a.Gems); o.Set4Byte(a.Rubies);
					return One(o);
				}
				default:
					throw new Refusal(ERR.WRONG_REQEST);
			}
		}
	}

	public static class Program
	{
		public static void Main()
		{
			Server server = Server.Start();
			Console.WriteLine("Game server stand-in listening on 127.0.0.1:18581-18590");
			ManualResetEvent done = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
			new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
			done.WaitOne();
			server.Stop();
		}
	}
}
