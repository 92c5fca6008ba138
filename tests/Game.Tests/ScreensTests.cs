/*
 * xUnit tests that drive the game's screens through Game.Do commands ("tap", "wait", "type"),
 * Engine.Step frames and Game.RunUntil polling. After each action they check the scene name, the
 * rendered screen text, the store SDK's player record and toasts, GlobalData's MyInfo and
 * PlayerPrefs. Most tests begin with Game.LoginToLobby or Game.Start, with an optional legacy flag
 * or start scene. The assertions read shared static state after each step, so the order of taps
 * and waits is what they depend on.
 */
using RenbeTra.NetworkLib;
using TStoreStandIn;
using UnityEngine;
using Xunit;

/// <summary>The screens outside the lobby and the run: store sign-in, profile, settings, invitations, credit, the older UI layer.</summary>
public class ScreensTests
{
	/// <summary>
	/// Store and Me re-read their static source on every access, so each assertion sees the current
	/// store record and profile, not one captured earlier.
	/// </summary>
	static GameCenter Store { get { return StoreSdk.GameCenter; } }
	static MyInfo Me { get { return GlobalData._GData.MyInfo; } }

	/// <summary>
	/// Taps by object name, then lets the game run for wait seconds (0.3 by default) so a scene
	/// change or reply can land before the caller's next check.
	/// </summary>
	static void Tap(string name, float wait = 0.3f)
	{
		Game.Do("tap " + name);
		Game.Do("wait " + wait);
	}

	/// <summary>
	/// Polls until the active scene has the given name and returns false after the timeout; callers
	/// wrap it in Assert.True.
	/// </summary>
	static bool Scene(string name, float seconds = 5) { return Game.RunUntil(() => Engine.SceneName == name, seconds); }

	/// <summary>The older layer's start: the login, then its mode select ("GameModeSelect"), tutorial marked done.</summary>
	static void LegacyLogin()
	{
		Game.Start(legacy: true);
		// The tutorial flag is set before the first Engine.Step so that it is already in place
		// when the start screen is processed.
		PlayerPrefs.SetInt("m_is_tutorial_state", 1);
		Engine.Step();
		Game.Do("tap Btn_yes");
		Assert.True(Scene("GameModeSelect", 40));
		Engine.Step();
	}

	[Fact]
	public void StoreLoginFillsProfileAndFriendListsThenReachesLobby()
	{
		Game.LoginToLobby(tstore: true);
		Assert.Equal("user01", Me.UserAccountID);
		Assert.Equal("Runner01", Me.UserNickName);
		Assert.Equal("Y", GlobalData._GData.FriendRankList["user01"].FriendIsMine);
		Assert.True(GlobalData._GData.FriendRankList.ContainsKey("friend01"));
		Assert.Equal("N", GlobalData._GData.FriendRankList["friend01"].FriendIsMine);
		Assert.Equal("newbie01", GlobalData._GData.FriendInviteList["01000000004"].FriendID);
	}

	[Fact]
	public void NonMemberTicksAgreementJoinsAndSignsInAgain()
	{
		Game.Start(user: "newbie01");
		Engine.Step();
		Game.Do("tap Btn_yes");
		// On this path the first agreement tap, made without ticking Btn_Click_Check, must leave
		// the account a non-member; only the tap after the tick joins.
		Assert.True(Game.RunUntil(() => Game.Screen.Contains("[agreement_page]"), 10));
		Tap("Btn_Click_Agreement", 2.5f);
		Assert.False(Store.Me.Member);
		Game.Do("tap Btn_Click_Check");
		Tap("Btn_Click_Agreement", 2.5f);
		Assert.Contains("T Store 가입 성공", Store.Toasts);
		Assert.True(Game.RunUntil(() => Engine.SceneName == "GameModeSelect", 40));
		Assert.Equal("newbie01", Me.UserAccountID);
	}

	[Fact]
	public void ConsentNoShowsToastAndQuits()
	{
		Game.Start(tstore: true);
		Engine.Step();
		// Declining consent needs just one Step to show the quit toast and raise the quit request.
		Game.Do("tap Btn_no");
		Engine.Step();
		Assert.Equal("게임이 종료됩니다.", Store.LastToast);
		Assert.True(Engine.QuitRequested);
	}

	static void OpenProfile()
	{
		Game.LoginToLobby(tstore: true);
		Tap("Btn_bottom_btn_setting");
		Tap("Btn_Profile_Change");
		Assert.Equal("ProfileModify", Engine.SceneName);
	}

	[Fact]
	public void ProfileNameChangeIsSentAndBackReturnsToLobby()
	{
		OpenProfile();
		Assert.Contains("NameOutput: Runner01", Game.Screen);
		Game.Do("type NameOutput Sprinter7");
		Tap("Btn_click_modify_profile");
		// The new name must reach both the store record and MyInfo.
		Assert.Equal("Sprinter7", Store.Me.Nickname);
		Assert.Equal("Sprinter7", Me.UserNickName);
		Tap("Btn_back");
		Assert.True(Scene("GameModeSelect"));
	}

	[Fact]
	public void ProfilePictureFromCommonList()
	{
		OpenProfile();
		Tap("Btn_click_modify_profile_img");
		Assert.Contains("Btn_click_default_ImgeSelect", Game.Screen);
		// The common image list is expected to hold three entries, and pressing select before
		// picking one must leave the image id unchanged.
		Assert.Equal(3, GUI_System_load_default_img.shared.transform.childCount);
		Tap("Btn_click_default_ImgeSelect");
		Assert.Equal("", Store.Me.ImageId);
		Tap("item_profile(Clone)");
		Tap("Btn_click_default_ImgeSelect");
		Assert.Equal("1", Store.Me.ImageId);
		Assert.Equal("기본 이미지 설정 성공", Store.LastToast);
		// The first back press returns to the profile form, where NameOutput is visible, and the
		// second returns to the lobby.
		Tap("Btn_back");
		Assert.Contains("NameOutput", Game.Screen);
		Tap("Btn_back");
		Assert.True(Scene("GameModeSelect"));
	}

	[Fact]
	public void GameMessagesOffThenOn()
	{
		Game.LoginToLobby(tstore: true);
		Tap("Btn_bottom_btn_setting");
		Tap("Btn_AutoMessage_OnOff");
		// The stored values run opposite ways: switching messages off writes "N" to the store and
		// MyInfo but 1 to the PlayerPrefs key, and switching them back on gives "Y" and 0.
		Assert.Equal("N", Store.Me.MessageYN);
		Assert.Equal("N", Me.UserMessageYN);
		Assert.Equal(1, PlayerPrefs.GetInt("Btn_AutoMessage_OnOff"));
		Tap("Btn_AutoMessage_OnOff");
		Assert.Equal("Y", Me.UserMessageYN);
		Assert.Equal(0, PlayerPrefs.GetInt("Btn_AutoMessage_OnOff"));
	}

	[Fact]
	public void GameCenterLogoutUnlinksAndQuits()
	{
		Game.LoginToLobby(tstore: true);
		Tap("Btn_bottom_btn_setting");
		Tap("Btn_GameCenter_Logout");
		// Logout first asks for confirmation, so nothing quits yet; after yes, two Steps allow the
		// unlink and the quit request.
		Assert.False(Engine.QuitRequested);
		Game.Do("tap Btn_yes");
		Engine.Step();
		Engine.Step();
		Assert.False(Store.Me.Linked);
		Assert.True(Engine.QuitRequested);
	}

	static void Invite(string id)
	{
		// Every row's send button has the same name, so the row is chosen by FriendID and its
		// button clicked directly; an id with no row does nothing.
		foreach (GUI_Parts_invitation_item row in GUI_System_invitation.shared.GetComponentsInChildren<GUI_Parts_invitation_item>())
			if (row.FriendID == id) row.transform.Find("Btn_send_invitation").GetComponent<ButtonMessage>().Click();
	}

	[Fact]
	public void InvitingFriendsRewardsOnlyOnce()
	{
		Game.LoginToLobby(user: "friend02");	// an account no other test invites with
		Tap("Btn_bottom_btn_character");
		Assert.Contains("invitation_item(Clone)/compUserName: Runner01", Game.Screen);
		uint rubies = Me.RubyNum;
		Invite("user01");
		// The first invite adds one ruby, shown on screen: from 10 rubies the wait is for
		// "compRubyPrice: 11". The second invite is recorded, but RubyNum must still be rubies +
		// 1.
		Assert.True(Game.RunUntil(() => Game.Screen.Contains("compRubyPrice: " + (rubies + 1)), 5));
		Assert.Contains("user01", Store.Me.Invited);
		Invite("friend01");
		Game.Do("wait 1");
		Assert.Contains("friend01", Store.Me.Invited);
		Assert.Equal(rubies + 1, Me.RubyNum);
	}

	[Fact]
	public void CreditReturnsToLobby()
	{
		Game.LoginToLobby();
		Tap("Btn_bottom_btn_setting");
		Tap("Btn_credit");
		Assert.Equal("Credit", Engine.SceneName);
		Tap("Btn_return");
		Assert.True(Scene("GameModeSelect") && GUI_MainRobby.shared != null);
	}

	[Fact]
	public void LegacySinglePlayMenuAndStores()
	{
		Game.Start("GameModeSelect", legacy: true);
		// The guest clover count is put in PlayerPrefs before the first Step, and entering single
		// play must load it into MyInfo.
		PlayerPrefs.SetInt("GuestCloverNum", 3);
		Engine.Step();
		Tap("SingleButton", 0.5f);
		Assert.Equal("SingleMainMenu", Engine.SceneName);
		Assert.True(GlobalData._GData.SinglePlay);
		Assert.Equal(3, Me.GuestCloverNum);
		Tap("Btn_CloverStore");
		Assert.Equal("CloverStore", Engine.SceneName);
		Tap("Btn_Close");
		Tap("Btn_RubyStore");
		Assert.Equal("RubyStore", Engine.SceneName);
		Tap("Btn_Close");
		Assert.Equal("SingleMainMenu", Engine.SceneName);
	}

	[Fact]
	public void LegacySinglePlayRunEndsInTheResultAndGoesBackToModeSelect()
	{
		LegacyLogin();
		Tap("SingleButton", 0.5f);
		Assert.True(Scene("SingleMainMenu"));
		Engine.Step();
		Tap("Btn_GameStart", 1f);
		Assert.True(Scene("InGame"));
		// The result dialog exists as soon as InGame loads. The run then ends unattended within 30
		// seconds and shows the main-menu button.
		Assert.NotNull(Player.FindAny("DialogBoxResult"));
		Assert.True(Game.RunUntil(() => Game.Screen.Contains("GUI_System_Result/Btn_click_mainmenu"), 30));
		Game.Do("tap Btn_click_mainmenu");
		Assert.True(Scene("GameModeSelect", 20));
		Assert.NotNull(Player.FindAny("SingleButton"));
	}

	[Fact]
	public void LegacyEmailLoginSendsOnlyWellFormedInput()
	{
		LegacyLogin();
		Tap("MultiButton", 1.2f);
		Assert.Equal("E_MailLogIn", Engine.SceneName);
		// GameID is reset to 0 so the later polls detect a fresh sign-in. The first Btn_GameStart
		// is pressed with empty fields.
		Me.GameID = 0;
		Tap("Btn_GameStart");
		Game.Do("type E_MailInput 달리기@mail.example");
		Game.Do("type PassWordInput run1234");
		Tap("Btn_GameStart");
		Assert.Contains("GUI: ID는 E_Mail 영문주소만 가능합니다.", Game.Screen);
		// A local part that is not ASCII is refused on screen, and GameID must stay 0 for 1.5
		// seconds.
		Assert.False(Game.RunUntil(() => Me.GameID != 0, 1.5f));
		Game.Do("type E_MailInput runner@mail.example");
		Tap("Btn_GameStart");
		Assert.Contains("GUI: ID : runner@mail.example\nGUI: Password : run1234", Game.Screen);
		Assert.True(Game.RunUntil(() => Me.GameID != 0, 10));
	}

	[Fact]
	public void LegacyConfigureAndAccountGoBack()
	{
		Game.Start("MultiMainMenu", legacy: true);
		// SinglePlay is cleared before the first Step, while the scene is still loading.
		GlobalData._GData.SinglePlay = false;
		Engine.Step();
		Tap("Btn_Option");
		Assert.Equal("ConfigureBase", Engine.SceneName);
		Tap("Btn_Account");
		Assert.Equal("AccountEdit", Engine.SceneName);
		Tap("Btn_Exit");
		Assert.Equal("MultiMainMenu", Engine.SceneName);
	}

	[Fact]
	public void LegacyInfoEditChecksNicknameBeforeGender()
	{
		Game.Start("AccountEdit", legacy: true);
		Engine.Step();
		Tap("Btn_EditOK");
		// An empty form shows no message. The checks run in order: a non-alphanumeric nickname is
		// refused first, then a missing gender, and only then are the values echoed.
		Assert.DoesNotContain("GUI:", Game.Screen);
		Game.Do("type E_NickNameEdit 달리기");
		Tap("Btn_EditOK");
		Assert.EndsWith("GUI: 별명은 영문과 숫자로 조합으로 입력해 주세요.", Game.Screen);
		Game.Do("type E_NickNameEdit Runner7");
		Tap("Btn_EditOK");
		Assert.EndsWith("GUI: 성별을 선택하지 않으셨습니다.", Game.Screen);
		Tap("Checkbox_Man");
		Tap("Btn_EditOK");
		Assert.EndsWith("GUI: NickName : Runner7\nGUI: Gender : Man", Game.Screen);
	}
}
