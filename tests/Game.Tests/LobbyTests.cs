/*
 * Drives the logged-in lobby scene the way a player would. Each test taps or calls a screen
 * method, waits with Until for the server's reply to reach GlobalData._GData, steps the engine
 * once so the widgets redraw, and then checks the Game.Screen text. Login, OpenStore, SpendClover
 * and Rows are the shared steps. Tests that change shared state, such as Game.Server.Clock or
 * GlobalData._GData.RankList, put it back in a finally block so later tests see it unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenbeTra.NetworkLib;
using TStoreStandIn;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The lobby ("GameModeSelect") jobs as a player does them: taps, the screen, and the server stand-in's answers.</summary>
public class LobbyTests
{
	/// <summary>
	/// Read again on every use, so after a second Login it is the new session's MyInfo.
	/// </summary>
	static MyInfo Me { get { return GlobalData._GData.MyInfo; } }
	/// <summary>
	/// The condition never holds, so RunUntil always runs its full limit of 1. Tests use this to
	/// show that a reply changed nothing.
	/// </summary>
	static void Settle() { Game.RunUntil(() => false, 1); }
	/// <summary>
	/// Counts matching lines, not matches, so a line holding the part twice counts once.
	/// </summary>
	static int Count(string text, string part) { return text.Split('\n').Count(line => line.Contains(part)); }

	/// <summary>The rows cloned from one prefab, in the order `tap NAME#N` counts them.</summary>
	static List<T> Rows<T>(string name) where T : Component
	{
		List<T> rows = new List<T>();
		// Looks up NAME#1, NAME#2 and so on, and stops at the first index that is missing. A gap
		// ends the list, and a missing #1 gives an empty list.
		for (GameObject go; (go = Player.FindAny(name + "#" + (rows.Count + 1))) != null; ) rows.Add(go.GetComponent<T>());
		return rows;
	}

	/// <summary>Login to the lobby with a given PlayerPrefs file (consent YES on a first start); tstore user: the store account.</summary>
	static void Login(string prefs = null, string tstoreUser = null) { LoginToLobby(prefs: prefs, user: tstoreUser); }

	/// <summary>
	/// The wait must come before the tab tap, because the store content is not on screen right
	/// after tapping Btn_click_Store.
	/// </summary>
	static void OpenStore(string tab)
	{
		Game.Do("tap Btn_click_Store");
		Game.Do("wait 1.1");
		Tap(tab);
	}

	/// <summary>Start spends a clover; back to a new lobby before the run loads.</summary>
	static void SpendClover()
	{
		// The scene is reloaded so the caller carries on in the lobby instead of the run. The 0.2
		// run lets it start.
		uint clovers = Me.CloverNum;
		Game.Do("tap Btn_click_Start");
		Assert.True(Until(() => Me.CloverNum == clovers - 1));
		Engine.LoadScene("GameModeSelect");
		Engine.Run(0.2f);
	}

	[Fact]
	public void LoginReachesTheLobbyWhichShowsTheAccount()
	{
		Login();
		string screen = Game.Screen;
		Assert.StartsWith("scene GameModeSelect", screen);
		// At most five clover icons are drawn. For example, 7 clovers gives 5 icons and 3 gives 3.
		Assert.Equal(Math.Min((int)Me.CloverNum, 5), Count(screen, "[clover]"));
		Assert.Contains("GUI_Money_Display/compGemPrice: " + Me.GemNum.ToString("N0"), screen);
		Assert.Contains("GUI_Money_Display/compRubyPrice: " + Me.RubyNum.ToString("N0"), screen);
		// Whole days by integer division. For example, 200000 seconds shows 2.
		Assert.Contains("Notice_RankingReset: " + Me.RemainRankInitTime / 86400 + "일 후 마감", screen);
		Assert.Matches(@"Notice_CloverAdd: 0[67]:\d\d", screen);
		Assert.Contains("compUserName: " + ((BuddyInfo)GlobalData._GData.RankList[0]).FriendName, screen);
	}

	[Fact]
	public void CloverComesBackAfter420SecondsNotBefore()
	{
		Login();
		// With five or more clovers, one is spent first, so the recovered clover has room to show.
		if (Me.CloverNum >= 5) SpendClover();
		uint clovers = Me.CloverNum;
		Engine.Run(420);
		Settle();
		Assert.Equal(clovers, Me.CloverNum);    // NOT_RECOVERTIME: the server's clock has not moved
		// The server clock moves 430 seconds ahead of the local run. The finally block restores
		// it, or every later test would see a shifted server time.
		Func<DateTime> clock = Game.Server.Clock;
		Game.Server.Clock = () => clock().AddSeconds(430);
		try
		{
			Engine.Run(420);
			Assert.True(Until(() => Me.CloverNum == clovers + 1));
		}
		finally { Game.Server.Clock = clock; }
		// One step lets the clover icons redraw from the new count.
		Engine.Step();
		Assert.Equal(Math.Min((int)clovers + 1, 5), Count(Game.Screen, "[clover]"));
	}

	[Fact]
	public void StartSpendsACloverAndLoadsTheRun()
	{
		Login();
		uint clovers = Me.CloverNum;
		Assert.True(clovers > 0);
		Game.Do("tap Btn_click_Start");
		Game.Do("tap Btn_click_Start");                                             // before the reply: still one request
		Assert.True(Until(() => Me.CloverNum == clovers - 1));
		Engine.Step();
		Assert.Contains("GUI_Loading_popup/loading [popup_loading]", Game.Screen);
		Assert.True(Until(() => Engine.SceneName == "InGame"));
		// Checked again after the scene change: the double tap still cost exactly one clover.
		Assert.Equal(clovers - 1, Me.CloverNum);
	}

	[Fact]
	public void StartWithNoCloverAsksToBuyAndStays()
	{
		// Clovers are spent one by one until none are left, so Start hits the no-clover path.
		Login(tstoreUser: "friend02");
		while (Me.CloverNum > 0) SpendClover();
		Game.Do("tap Btn_click_Start");
		Assert.True(Until(() => Game.Screen.Contains("[popup_need_clover]")));
		// Yes opens the clover buy list while the scene stays on GameModeSelect.
		Tap("Btn_yes");
		Game.Do("wait 1.5");
		Assert.Equal("GameModeSelect", Engine.SceneName);
		Assert.Contains("CloverBuy/GUI_System_clover_buy/main_clover_buy(Clone)", Game.Screen);
	}

	[Fact]
	public void CloversBoughtForRubies()
	{
		Login();
		uint clovers = Me.CloverNum, rubies = Me.RubyNum;
		Tap("Btn_click_Clover_charge");
		// The second row offers five clovers for 14 rubies, as the checks below assert.
		Tap("main_clover_buy(Clone)#2");
		Assert.Contains("클로버 5개를 구매하시겠습니까?", Game.Screen);
		Tap("Btn_yes");
		Assert.True(Until(() => Me.CloverNum == clovers + 5));
		Engine.Step();
		string screen = Game.Screen;
		Assert.Equal(rubies - 14, Me.RubyNum);
		Assert.Contains("클로버를 구매하였습니다.", screen);
		Assert.Contains("GUI_Money_Display/compRubyPrice: " + (rubies - 14).ToString("N0"), screen);
		// Shows the count above five. For example, 3 clovers plus 5 makes 8, which shows "+3".
		Assert.Contains("Notice_CloverRemain: +" + (clovers + 5 - 5), screen);
	}

	[Fact]
	public void CloverBuyBeyondTheRubiesIsRefused()
	{
		Login();
		Tap("Btn_click_Clover_charge");
		uint clovers = Me.CloverNum, rubies = Me.RubyNum;
		// The balances are read after opening the list, so the refusal must leave both exactly as
		// read.
		GUI_System_clover_buy.shared.CloverBuyBntClick(1, 1, (int)rubies + 1);   // as a row does when the shown balance is behind the server's
		Assert.True(Until(() => Game.Screen.Contains("클로버 구매에 실패했습니다.")));
		Assert.Equal(rubies, Me.RubyNum);
		Assert.Equal(clovers, Me.CloverNum);
	}

	[Fact]
	public void CharacterBoughtWithRubiesThenSelected()
	{
		Login();
		OpenStore("SelCharacter");
		List<GUI_Parts_character_item> rows = Rows<GUI_Parts_character_item>("store_character(Clone)");
		// Finds the first row not yet owned and turns it into the 1-based tap index. A miss gives
		// -1 + 1 = 0, which fails the check below.
		int n = rows.FindIndex(r => r.CharacterState == enCHAR_ITEM_STATE.NONE) + 1;
		Assert.True(n > 0);
		GUI_Parts_character_item row = rows[n - 1];
		// The code and ruby balance are taken before buying, so the assertions can compare before
		// and after.
		uint code = (uint)row.SelectCharacterCode(row.Character), rubies = Me.RubyNum;
		Tap("store_character(Clone)#" + n);
		Tap("compRubyPriceBack");
		Tap("Btn_yes");
		Assert.True(Until(() => GlobalData._GData.CharList.ContainsKey(code)));
		Engine.Step();
		Assert.Equal(rubies - (uint)row.CharacterRubyPrice, Me.RubyNum);
		Assert.Contains("구매를 완료 하였습니다.", Game.Screen);
		Assert.Equal("btn_char_ready", row.compReady_Using_Button.spriteName);
		Tap("Btn_ok");
		// Uses the same index n as the row tap, so the button belongs to the row just bought.
		Tap("Btn_Ready_Using#" + n);
		Assert.True(Until(() => Me.SelectCharID == code));
		Assert.Equal((int)row.Character, PlayerPrefs.GetInt("m_char_category"));
		// Exactly one row may be in the USING state after selecting.
		Assert.Equal(new[] { row }, rows.Where(r => r.CharacterState == enCHAR_ITEM_STATE.USING));
	}

	[Fact]
	public void OwnedCharacterIsNotSoldTwice()
	{
		Login();
		OpenStore("SelCharacter");
		uint rubies = Me.RubyNum, owned = GlobalData._GData.CharList.Keys.First();
		GUI_System_character.shared.SelectCharacterData((int)owned, 1, 30);    // EXIST_CHAR
		// Settle waits out the reply, then both checks show nothing was charged or removed.
		Settle();
		Assert.Equal(rubies, Me.RubyNum);
		Assert.True(GlobalData._GData.CharList.ContainsKey(owned));
	}

	[Fact]
	public void UpgradeRaisesTheSkillRowLevelAndPrice()
	{
		Login();
		OpenStore("SelUpgrade");
		// Row #3 is expected to carry the ginseng icon. Its level and ruby price are read before
		// the upgrade.
		GUI_Parts_upgrade_item row = Player.FindAny("store_item_upgrade(Clone)#3").GetComponent<GUI_Parts_upgrade_item>();
		Assert.Equal(enITEM_ICON_TYPE.ICON_GENSENG, row.ItemIcon);
		int level = row.UpgradeLevel;
		uint rubies = Me.RubyNum, price = (uint)row.ItemPriceRuby;
		Tap("store_item_upgrade(Clone)#3");
		Tap("compRubyPriceBack");
		Tap("Btn_yes");
		Assert.True(Until(() => GlobalData._GData.CharList[10000].GinsengLevel == level + 1));   // the upgrade goes to the saved character, KungCat by default
		Engine.Step();
		Assert.Equal(rubies - price, Me.RubyNum);
		Assert.Equal(level + 1, row.UpgradeLevel);
		// The gauge fills 0.2 per level, compared to 3 decimals. For example, level 2 gives 0.6.
		Assert.Equal((level + 1) * 0.2f, row.comp_Upgrade_gauge.fillAmount, 3);
		// The new price comes from the table at the new level. For example, going from level 0 to
		// 1 shows "10".
		Assert.Equal(new[] { 5, 10, 20, 40, 80 }[level + 1].ToString(), row.compPrice_ruby.text);
		Assert.Contains("업그레이드를 완료 하였습니다.", Game.Screen);
	}

	[Fact]
	public void ItemBoughtAddsToItsCount()
	{
		Login();
		OpenStore("SelItem");
		GUI_Parts_item_item row = Player.FindAny("store_item(Clone)#1").GetComponent<GUI_Parts_item_item>();
		Assert.Equal(20000, row.ItemCode);
		// A missing entry counts as zero items held.
		uint had = GlobalData._GData.ItemList.ContainsKey(20000) ? GlobalData._GData.ItemList[20000].ItemValue : 0;
		Tap("store_item(Clone)#1");
		Tap("compRubyPriceBack");
		Tap("Btn_yes");
		Assert.True(Until(() => GlobalData._GData.ItemList.ContainsKey(20000) && GlobalData._GData.ItemList[20000].ItemValue == had + 1));
		Engine.Step();
		Assert.Equal((had + 1).ToString("N0"), row.compItemCount.text);
		Assert.Contains("구매를 완료 하였습니다.", Game.Screen);
	}

	[Fact]
	public void RubiesComeOnlyWhenTheStoreSaysPaid()
	{
		Login();
		Tap("Btn_top_btn_ruby_buy");
		uint rubies = Me.RubyNum;
		Tap("store_ruby(Clone)#1");
		Assert.Contains("1000원이 결제됩니다", Game.Screen);
		Tap("Btn_yes");
		// The first Yes is not paid, so after Settle the ruby balance must be unchanged.
		Settle();
		Assert.Equal(rubies, Me.RubyNum);
		// Marks the next purchase as paid. The second Yes goes through the same popup, which
		// stayed open after the unpaid attempt.
		StoreSdk.Purchase.PayNext = true;
		Tap("Btn_yes");
		Assert.True(Until(() => Me.RubyNum == rubies + 10));
		Engine.Step();
		Assert.Contains("GUI_Money_Display/compRubyPrice: " + (rubies + 10).ToString("N0"), Game.Screen);
		// The popup closes only after the paid purchase succeeds.
		Assert.False(GUI_System_popup.shared.gameObject.activeSelf);
	}

	[Fact]
	public void StorePagesAndTabsSwitch()
	{
		Login();
		Tap("Btn_click_Store");
		// The store pages are absent until the wait that follows.
		Assert.DoesNotContain("StorePage", Game.Screen);
		Game.Do("wait 1.1");
		Assert.Contains("Store_Upgrade/GUI_System_upgrade/store_item_upgrade(Clone)/comp_Item_name: 스프린터", Game.Screen);
		Assert.DoesNotContain("Btn_click_Start", Game.Screen);
		foreach (string[] tab in new[] { new[] { "SelCharacter", "compCharacterName: 쿵캣" }, new[] { "SelItem", "compItemName: 부활" },
			new[] { "SelRuby", "compRubyName: 루비 10개" }, new[] { "SelUpgrade", "comp_Item_name: 도사" } })
		{
			Tap(tab[0]);
			Assert.Contains(tab[1], Game.Screen);
			// After each tab tap, exactly one of the four store pages is shown.
			Assert.Equal(1, new[] { "Store_Upgrade/", "Store_Character/", "Store_Item/", "Store_Ruby/" }.Count(page => Game.Screen.Contains(page)));
		}
		Tap("Btn_bottom_btn_home");
		Assert.Contains("MainPage/StartStore/Btn_click_Start", Game.Screen);
		Assert.DoesNotContain("StorePage", Game.Screen);
	}

	[Fact]
	public void RankingRowsAreRecycledAsThePanelScrolls()
	{
		Login();
		int mine = GlobalData._GData.RankList.Count;
		// Ten rivals are added after the account's own entries. The finally block removes exactly
		// those ten by starting from index mine.
		for (int i = 0; i < 10; i++)
			GlobalData._GData.RankList.Add(new BuddyInfo { FriendName = "rival" + i, FriendID = "rival" + i, FriendMDN = "", FriendIsMine = "N", FriendMessageYN = "Y" });
		try
		{
			// The scene is reloaded so the ranking panel is rebuilt from the longer list.
			Engine.LoadScene("GameModeSelect");
			Engine.Run(0.2f);
			Func<int[]> ranks = () => Rows<GUI_Parts_main_user_item>("main_user_item(Clone)").Select(r => r.UserRanking).OrderBy(r => r).ToArray();
			// Only six row objects exist, holding ranks 1 to 6.
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, ranks());
			UIPanel panel = GUI_System_user_ranking.shared.GetComponent<UIPanel>();
			Vector4 clip = panel.clipRange;
			// Moving the clip range by 3 * 167 on y makes the same six rows be reused with ranks 3
			// to 8, not new rows cloned.
			panel.clipRange = new Vector4(clip.x, clip.y - 3 * 167, clip.z, clip.w);
			Engine.Run(0.2f);
			Assert.Equal(new[] { 3, 4, 5, 6, 7, 8 }, ranks());
			// Rank 7 is list index 6, which is rival number 6 - mine. For example, with mine = 2
			// it shows rival4.
			Assert.Contains("compUserName: rival" + (7 - mine - 1), Game.Screen);
			// Restoring the clip range brings the rows back to ranks 1 to 6.
			panel.clipRange = clip;
			Engine.Run(0.2f);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, ranks());
		}
		finally { GlobalData._GData.RankList.RemoveRange(mine, 10); }
	}

	[Fact]
	public void LastWeeksRanksLeaveThisWeeksRanks()
	{
		Login(tstoreUser: "user01");
		Func<ArrayList, uint[]> week = list => list.Cast<BuddyInfo>().Select(b => b.WeekRanking).ToArray();
		uint[] ranks = week(GlobalData._GData.RankList);
		// The wait ends when the last-week list is as long as this week's. This week's ranks must
		// be untouched, and the last ranks must run 1..n in order.
		NeoInterface.Instance.GDMSLastRankListReq(Me);
		Assert.True(Until(() => GlobalData._GData.LastRankList.Count == ranks.Length));
		Assert.Equal(ranks, week(GlobalData._GData.RankList));
		Assert.Equal(Enumerable.Range(1, ranks.Length), GlobalData._GData.LastRankList.Cast<BuddyInfo>().Select(b => b.LastRanking));
	}

	[Fact]
	public void CloverSentToAFriendThenRefusedUntilItsTime()
	{
		Login(tstoreUser: "user01");
		// The 1-based row index of friend01, so the cloverSend tap hits that friend's button.
		int n = Rows<GUI_Parts_main_user_item>("main_user_item(Clone)").FindIndex(r => r.UserFriendId == "friend01") + 1;
		Assert.True(n > 0);
		Tap("btn_cloverSend#" + n);
		Assert.True(Until(() => Game.Screen.Contains("클로버를 정상적으로 보냈습니다.")));
		Assert.Contains(StoreSdk.GameCenter.Messages, m => m.StartsWith("friend01"));
		Tap("Btn_ok");
		// A second send right away is refused with the wait message.
		Tap("btn_cloverSend#" + n);
		Assert.Contains("클로버를 보내기 위해서는 시간이 더 필요합니다.", Game.Screen);
	}

	[Fact]
	public void MailGiftsReceivedOneThenAll()
	{
		Login(tstoreUser: "user01");    // known to the server before friend02 looks for it
		Login(tstoreUser: "friend02");
		// Logged in as friend02, it sends a clover to user01's ranking row.
		Tap("btn_cloverSend#" + (Rows<GUI_Parts_main_user_item>("main_user_item(Clone)").FindIndex(r => r.UserFriendId == "user01") + 1));
		Assert.True(Until(() => Game.Screen.Contains("클로버를 정상적으로 보냈습니다.")));
		// Back as user01, the mail page must list every gift as a row.
		Login(tstoreUser: "user01");
		Tap("Btn_bottom_btn_mail");
		Assert.True(Until(() => GlobalData._GData.GiftList.Count >= 2 && Rows<GUI_Parts_mail_item>("mail_item(Clone)").Count == GlobalData._GData.GiftList.Count));
		uint clovers = Me.CloverNum;
		int gifts = GlobalData._GData.GiftList.Count;
		Assert.Contains("compUserName: runner77 님이", Game.Screen);	// a sender outside the friends' ranking gets a row too
		// Receiving one gift adds one clover and removes one row.
		Tap("Btn_send_clover#1");
		Assert.True(Until(() => Me.CloverNum == clovers + 1));
		Engine.Step();
		Assert.Equal(gifts - 1, Rows<GUI_Parts_mail_item>("mail_item(Clone)").Count);
		Tap("Btn_all_recieve");
		Assert.True(Until(() => GlobalData._GData.GiftList.Count == 0));
		Engine.Step();
		Assert.Empty(Rows<GUI_Parts_mail_item>("mail_item(Clone)"));
		// After receiving all, the clovers rise by the number of gifts. For example, 4 plus 3
		// gifts makes 7, which shows "+2".
		Assert.Equal(clovers + (uint)gifts, Me.CloverNum);
		Assert.Contains("Notice_CloverRemain: +" + (clovers + gifts - 5), Game.Screen);
	}

	[Fact]
	public void MusicTurnedOffStaysOffAtTheNextStart()
	{
		// A temp prefs file is shared by both logins, so the second login reads the setting saved
		// by the first.
		string prefs = Path.GetTempFileName();
		Login(prefs);
		Tap("Btn_bottom_btn_setting");
		Tap("Btn_Sound_OnOff");
		Assert.Contains("SoundOption/btn_sound_BGM_off", Game.Screen);
		Assert.True(GameObject.Find("InGame_BGM").audio.isPlaying);
		Tap("btn_sound_BGM_off");
		Assert.False(GameObject.Find("InGame_BGM").audio.isPlaying);
		// After the second login the music stays off, and the off button is white while the on
		// button is gray.
		Login(prefs);
		Assert.False(GameObject.Find("InGame_BGM").audio.isPlaying);
		Assert.Equal(Color.white, Player.FindAny("btn_sound_BGM_off").GetComponent<UISprite>().color);
		Assert.Equal(Color.gray, Player.FindAny("btn_sound_BGM_on").GetComponent<UISprite>().color);
		Tap("btn_sound_BGM_on");
		Assert.True(GameObject.Find("InGame_BGM").audio.isPlaying);
	}

	[Fact]
	public void SettingShortcutsOpenTheirPages()
	{
		Login();
		foreach (string[] cut in new[] { new[] { "Btn_Item_ShortCut", "compItemName: 부활" }, new[] { "Btn_CharBuy_ShortCut", "compCharacterName: 쿵캣" },
			new[] { "Btn_CashBuy_ShortCut", "CloverBuy/GUI_System_clover_buy/main_clover_buy(Clone)" }, new[] { "Btn_Mail_ShortCut", "MailPage/Btn_all_recieve" },
			new[] { "Btn_Invitation_ShortCut", "InvitationPage/back [page_invitation]" } })
		{
			// Settings is opened again on each pass, because every shortcut leaves the settings
			// page.
			Tap("Btn_bottom_btn_setting");
			Assert.Contains("SettingPage/GUI_Setting/" + cut[0], Game.Screen);
			Tap(cut[0]);
			Assert.Contains(cut[1], Game.Screen);
			Assert.DoesNotContain("SettingPage", Game.Screen);
		}
	}
}
