// Stand-in for the phone store's Java SDK, reached by the game through AndroidJavaClass/AndroidJavaObject:
// the game-center plugin "com.skt.gamecenter.unity.TSGC_UnityPlugin" (answers with UnitySendMessage to the
// receiver given to initialize) and the in-app purchase calls on "com.unity3d.player.UnityPlayer".currentActivity
// (answers unpaid unless a test sets PayNext). Users, friends and images come from tstore.txt; state is kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace TStoreStandIn
{
	public static class StoreSdk
	{
		public static GameCenter GameCenter { get; private set; }
		public static Purchase Purchase { get; private set; }

		// Creates both stand-ins and binds them to the Java class names (call after every Engine.Reset).
		// user: account to sign in; default env TSTORE_USER, else the data file's "signin" line.
		public static void Register(string dataFile = null, string user = null)
		{
			GameCenter = new GameCenter(dataFile ?? Path.Combine(AppContext.BaseDirectory, "tstore.txt"),
				user ?? Environment.GetEnvironmentVariable("TSTORE_USER"));
			Purchase = new Purchase();
			Engine.RegisterJavaClass("com.skt.gamecenter.unity.TSGC_UnityPlugin", GameCenter);
			Engine.RegisterJavaClass("com.unity3d.player.UnityPlayer", Purchase);
		}
	}

	public class User
	{
		public string AccountId, Name, Nickname, Mdn, MessageYN, ImageUrl, ImageId = "", ImageType = "1";
		public bool Member, Linked = true;
		public List<string> Friends = new List<string>();
		public HashSet<string> Invited = new HashSet<string>();
	}

	public class GameCenter
	{
		const string OK = "0000";
		public string Receiver = "TSGC_Event";
		public string UserId;                       // the signed-in account
		public string GalleryPath = "";             // file the gallery picker returns; blank or missing: cancelled
		public readonly Dictionary<string, User> Users = new Dictionary<string, User>();
		public readonly List<string> Toasts = new List<string>();
		public readonly List<string> Messages = new List<string>();  // game messages sent: "friendId: text"
		public string LastToast { get { return Toasts.Count > 0 ? Toasts[Toasts.Count - 1] : null; } }
		public User Me { get { return Users[UserId]; } }
		readonly List<string[]> images = new List<string[]>();
		readonly Dictionary<int, XElement> replies = new Dictionary<int, XElement>();
		string saveData = "";

		public GameCenter(string dataFile, string user)
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(dataFile));
			Func<string, string> local = p => p == "" ? "" : Path.GetFullPath(Path.Combine(dir, p));
			foreach (string line in File.ReadAllLines(dataFile))
			{
				string[] f = line.Split('|');
				if (line.StartsWith("#") || f.Length < 2) continue;
				if (f[0] == "signin") UserId = f[1];
				else if (f[0] == "gallery") GalleryPath = local(f[1]);
				else if (f[0] == "image") images.Add(new[] { f[1], f[2], local(f[3]) });
				else if (f[0] == "user")
					Users[f[1]] = new User { AccountId = f[1], Name = f[2], Nickname = f[3], Mdn = f[4], Member = f[5] == "Y",
						MessageYN = f[6], ImageUrl = local(f[7]), Friends = f[8].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList() };
			}
			if (user != null) UserId = user;
			if (UserId == null || !Users.ContainsKey(UserId)) throw new ArgumentException("store stand-in: no user '" + UserId + "' in " + dataFile);
		}

		public GameCenter instance() { return this; }
		public void initialize(string receiver, string gcid, int server) { Receiver = receiver; }
		public int invokeGameCenter() { return -1; }
		public int checkInstalledTstorePackage() { return -1; }
		public void invokeTstoreDownload() { }
		public void invokeGameCenterDownload() { }
		public void registerBroadcastReceiver(string gcid) { }
		public void unRegisterBroadcastReceiver() { }
		public void showToast(string msg) { Toasts.Add(msg); }

		public void invokeTstoreJoinPage()
		{
			Me.Member = true;
			Send("onActivityResult", "invokeTstoreJoinPage", "0", "-1", Me.AccountId);
		}

		public void invokeGallery()
		{
			bool picked = GalleryPath != "" && File.Exists(GalleryPath);
			Send("onActivityResult", "invokeGallery", "0", picked ? "-1" : "0", picked ? GalleryPath : "");
		}

		public string getSelectedGalleryImage(string path) { return Convert.ToBase64String(File.ReadAllBytes(path)); }

		public void authTstore() { Reply(0, !Me.Member ? "1100" : !Me.Linked ? "0101" : OK); }
		public void getUserInfo() { Reply(1, OK, UserFields()); }

		public void setUserInfo(string name, string nickname)
		{
			if (!string.IsNullOrEmpty(name)) Me.Name = name;
			if (!string.IsNullOrEmpty(nickname)) Me.Nickname = nickname;
			Reply(2, OK, UserFields());
		}

		public void setCommonProfileImage(string imageType, string imageId)
		{
			string[] image = images.FirstOrDefault(i => i[0] == imageId);
			if (image == null) { Reply(3, "2000"); return; }
			Me.ImageType = imageType; Me.ImageId = imageId; Me.ImageUrl = image[2];
			Reply(3, OK, new XElement("imageUrl", Me.ImageUrl));
		}

		public void setGalleryProfileImage(string base64)
		{
			string file = Path.Combine(Path.GetTempPath(), "store_profile_" + Me.AccountId + ".png");
			File.WriteAllBytes(file, Convert.FromBase64String(base64));
			Me.ImageType = "3"; Me.ImageId = ""; Me.ImageUrl = file;
			Reply(4, OK, new XElement("imageUrl", file));
		}

		public void getCommonImageList()
		{
			Reply(5, OK, new XElement("count", images.Count),
				images.Select(i => new XElement("image", new XElement("id", i[0]), new XElement("name", i[1]), new XElement("url", i[2]))));
		}

		public void enableReceiveGameMessage(string gcid) { Me.MessageYN = "Y"; Reply(7, OK); }
		public void disableReceiveGameMessage(string gcid) { Me.MessageYN = "N"; Reply(8, OK); }
		public void enableGameCenterConnection(string gcid) { Me.Linked = true; Reply(11, OK); }
		public void disableGameCenterConnection(string gcid) { Me.Linked = false; Reply(12, OK); }

		// Self (isMine Y) and the phonebook friends who are store members.
		public void getPhonebookFriendRankList(string gcid)
		{
			List<User> list = new[] { Me }.Concat(Friends().Where(u => u.Member)).ToList();
			Reply(13, OK, new XElement("count", list.Count), list.Select(u => new XElement("friend",
				new XElement("name", u.Nickname), new XElement("mdn", u.Mdn), new XElement("id", u.AccountId),
				new XElement("imageUrl", u.ImageUrl), new XElement("messageYN", u.MessageYN), new XElement("isMine", u == Me ? "Y" : "N"))));
		}

		// Every phonebook friend; invitedYN Y once invited in this session.
		public void getPhonebookFriendInviteList(string gcid)
		{
			List<User> list = Friends().ToList();
			if (list.Count == 0) { Reply(14, "1000"); return; }
			Reply(14, OK, new XElement("count", list.Count), list.Select(u => new XElement("friend",
				new XElement("name", u.Nickname), new XElement("mdn", u.Mdn), new XElement("id", u.AccountId), new XElement("imageUrl", u.ImageUrl),
				new XElement("invitationYN", "Y"), new XElement("invitedYN", Me.Invited.Contains(u.AccountId) ? "Y" : "N"))));
		}

		public void sendGameMessageToPbFriend(string gcid, string friendId, string msg, string friendMdn, string linkYN)
		{
			User friend = Friends().FirstOrDefault(u => u.AccountId == friendId);
			string code = friend == null ? "1013" : friend.MessageYN != "Y" ? "1012" : OK;
			if (code == OK) Messages.Add(friendId + ": " + msg);
			Reply(16, code);
		}

		// First invite of a friend succeeds; a repeat answers 1007 (invitation history exists).
		public void sendInviteMessageToPbFriend(string gcid, string friendId, string friendMdn)
		{
			bool known = Friends().Any(u => u.AccountId == friendId);
			Reply(17, !known ? "1011" : Me.Invited.Add(friendId) ? OK : "1007");
		}

		public void getAchievementList(string gcid) { Reply(22, OK, new XElement("count", 0)); }
		public void setAchievement(string achievementId, string achievementPoint) { Reply(23, OK); }
		public void getRankList(string gcid) { Reply(24, OK, new XElement("count", 0)); }
		public void setPoint(string gcid, string leaderboardId, string point, string displayPoint) { Reply(25, OK); }
		public void setPoint(string gcid, string leaderboardId, string point, string displayPoint, string mode) { Reply(25, OK); }
		public void uploadSavefile(string gcid, string base64) { saveData = base64; Reply(26, OK); }
		public void downloadSavefile(string gcid) { Reply(27, OK, new XElement("saveData", saveData)); }
		public void getDownLoadFile(string gcid) { Send("onDownloadFinish", OK, "SUCCESS", saveData); }

		public Response getResponseData(int ifId)
		{
			XElement value;
			replies.TryGetValue(ifId, out value);
			return new Response { Value = value };
		}

		public class Response
		{
			public XElement Value;
			public string getResponseValue(string field) { return Value == null || Value.Element(field) == null ? "" : Value.Element(field).Value; }
		}

		IEnumerable<User> Friends() { return Me.Friends.Where(Users.ContainsKey).Select(id => Users[id]); }

		object[] UserFields()
		{
			User u = Me;
			return new object[] { new XElement("name", u.Name), new XElement("nickname", u.Nickname), new XElement("nation", "KOR"),
				new XElement("sex", "M"), new XElement("birthday", "19900101"), new XElement("imageId", u.ImageId),
				new XElement("imageType", u.ImageType), new XElement("imageUrl", u.ImageUrl), new XElement("mdn", u.Mdn),
				new XElement("messageYN", u.MessageYN), new XElement("accountId", u.AccountId) };
		}

		// onResponseData: "index\r\ncode\r\nmessage\r\n<message><returnValue>...</returnValue></message>"
		void Reply(int ifId, string code, params object[] fields)
		{
			XElement value = new XElement("returnValue", fields);
			replies[ifId] = value;
			Send("onResponseData", ifId.ToString(), code, code == OK ? "SUCCESS" : "FAIL " + code,
				new XElement("message", value).ToString(SaveOptions.DisableFormatting));
		}

		void Send(string method, params string[] fields) { Engine.UnitySendMessage(Receiver, method, string.Join("\r\n", fields)); }
	}

	public class Purchase
	{
		public string Receiver = "TStoreAndroidLib";   // name of the object carrying TStoreAndroidLib
		public bool PayNext;                            // set only by a test: the next purchase dialog answers paid
		/// <summary>
		/// UnityPlayer.currentActivity is the running Android Activity; here it is this same
		/// object, so the purchase calls the game makes on currentActivity land on the methods
		/// below.
		/// </summary>
		public Purchase currentActivity { get { return this; } }

		public void initIAP(string appId, string productId, string billingIp, int billingPort) { }
		public void _sendItemAuth(string item) { }
		public void _sendItemWholeAuth() { }
		public void _sendItemUse(string item) { }

		// Answers OnItemPurchaseCancel(item), or OnItemPurchaseComplete(item) once after a test set PayNext.
		public void _popPurchaseDlg(string item)
		{
			string answer = PayNext ? "OnItemPurchaseComplete" : "OnItemPurchaseCancel";
			PayNext = false;
			Engine.UnitySendMessage(Receiver, answer, item);
		}
	}
}
