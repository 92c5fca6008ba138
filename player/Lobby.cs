// The lobby, "GameModeSelect" (notes/scenes.md §1.2), and the prefabs it loads (§3): the live lobby
// scripts with the inspector data they read. Art stays blank: sprites carry only their names.
using UnityEngine;

public static partial class Player
{
	static partial void RegisterLobby()
	{
		// The lobby scene is registered only when Legacy is off.
		if (!Legacy) Engine.RegisterScene("GameModeSelect", BuildLobby);
	}

	static void BuildLobby()
	{
		GameObject ui = UIRoot();
		// Most lobby pages are created under the UI root and stored in fields of these two
		// objects. robby and select split which fields they hold.
		GUI_MainRobby robby = Add<GUI_MainRobby>("GUI_MainRobby", ui);
		GUI_Main_Store_Select select = Add<GUI_Main_Store_Select>("GUI_Main_Store_Select", ui);

		// top bar: clovers, timer, money, ruby button
		GameObject top = Obj("TopBar", ui);
		// There are five clover slots, each a "clover" sprite with its own trigger.
		for (int i = 0; i < 5; i++) Sprite("clover_back_" + i, top, "clover").AddComponent<NGUIHelper_Mono_Trigger>();
		// Both clover notices start with empty text.
		robby.Notice_CloverRemain = Label("Notice_CloverRemain", top, "");
		robby.Notice_CloverAdd = Label("Notice_CloverAdd", top, "");
		GUI_Money_Display money = Add<GUI_Money_Display>("GUI_Money_Display", top);
		money.compGemPrice = Label("compGemPrice", money.gameObject, "");
		money.compRubyPrice = Label("compRubyPrice", money.gameObject, "");
		Button("Btn_top_btn_ruby_buy", top, select.gameObject, "Btn_top_btn_ruby_buy");

		// main page: ranking (or the clover shop), start, store and clover-charge buttons
		select.goMainPage = Obj("MainPage", ui);
		// robby.goMainPage is the Ranking child, not select.goMainPage. That lets robby swap the
		// ranking for the clover shop inside a main page that select shows or hides as a whole.
		robby.goMainPage = Obj("Ranking", select.goMainPage);
		robby.Notice_RankingReset = Label("Notice_RankingReset", robby.goMainPage, "");
		Obj("GUI_System_user_ranking", robby.goMainPage, typeof(UIPanel), typeof(GUI_System_user_ranking))
			.GetComponent<UIPanel>().clipRange = new Vector4(0, -150, 720, 500);
		robby.goCloverBuy = Obj("CloverBuy", select.goMainPage);
		// The packs are 1 clover for 3 rubies, 5 for 14 and 10 for 27, so larger packs cost less
		// per clover.
		Add<GUI_System_clover_buy>("GUI_System_clover_buy", robby.goCloverBuy).CloverProductData = new[] {
			new CloverProduct { CloverCount = 1, RubyPrice = 3 }, new CloverProduct { CloverCount = 5, RubyPrice = 14 },
			new CloverProduct { CloverCount = 10, RubyPrice = 27 } };
		robby.goBtnStartStore = Obj("StartStore", select.goMainPage);
		Button("Btn_click_Start", robby.goBtnStartStore, robby.gameObject, "Btn_click_Start");
		Button("Btn_click_Store", robby.goBtnStartStore, robby.gameObject, "Btn_click_Store");
		Button("Btn_click_Ruby_charge", robby.goBtnStartStore, robby.gameObject, "Btn_click_Ruby_charge");
		// The back button sends "SelMainPage" to robby, while the bottom bar's home button sends
		// the same name to select.
		robby.goBackButton = Button("Btn_clover_back", select.goMainPage, robby.gameObject, "SelMainPage");
		Button("Btn_click_Clover_charge", select.goMainPage, robby.gameObject, "Btn_click_Clover_charge");   // on the main page: it only swaps the main page's content

		BuildStore(select, ui);
		BuildSetting(select, ui);
		// The mail and invitation pages follow the same layout: a page background sprite, then a
		// clipped list panel.
		select.goMail = Obj("MailPage", ui);
		Sprite("back", select.goMail, "page_mail");
		GameObject mail = Obj("GUI_System_mail", select.goMail, typeof(UIPanel), typeof(GUI_System_mail));
		mail.GetComponent<UIPanel>().clipRange = new Vector4(0, -150, 720, 500);
		// "Receive all" is wired to the list object itself, not to select.
		Button("Btn_all_recieve", select.goMail, mail, "Btn_all_recieve");
		select.goInvitation = Obj("InvitationPage", ui);
		Sprite("back", select.goInvitation, "page_invitation");
		Obj("GUI_System_invitation", select.goInvitation, typeof(UIPanel), typeof(GUI_System_invitation)).GetComponent<UIPanel>().clipRange = new Vector4(0, -150, 720, 500);

		// bottom bar
		GameObject bottom = Obj("BottomBar", ui);
		Button("Btn_bottom_btn_home", bottom, select.gameObject, "SelMainPage");
		Button("Btn_bottom_btn_setting", bottom, select.gameObject, "Btn_bottom_btn_setting");
		Button("Btn_bottom_btn_character", bottom, select.gameObject, "Btn_bottom_btn_character");
		Button("Btn_bottom_btn_mail", bottom, select.gameObject, "Btn_bottom_btn_mail");

		Popup(ui);
		GameObject loading = Obj("GUI_Loading_popup", ui, typeof(GUI_Loading_popup));
		Sprite("loading", loading, "popup_loading");
		// The loading popup is parked at (5000, 3000), far from the origin where the other pages
		// sit.
		loading.transform.localPosition = new Vector3(5000, 3000, 0);
		Obj("GetServerRes_Main", null, typeof(GetServerRes_Main));
		Obj("TStoreAndroidLib", null, typeof(TStoreAndroidLib));
		Obj("BackButton", null, typeof(BackButton));
	}

	static void BuildStore(GUI_Main_Store_Select select, GameObject ui)
	{
		select.goStore = Obj("StorePage", ui);
		Sprite("back", select.goStore, "page_store");
		GUI_Store_select_window window = Add<GUI_Store_select_window>("GUI_Store_select_window", select.goStore);
		// Each tab button is named after the message it sends to the store window.
		foreach (string tab in new[] { "SelUpgrade", "SelCharacter", "SelItem", "SelRuby" }) Button(tab, select.goStore, window.gameObject, tab);
		window.goStore_Upgrade = Obj("Store_Upgrade", select.goStore);
		window.goStore_Character = Obj("Store_Character", select.goStore);
		window.goStore_Item = Obj("Store_Item", select.goStore);
		window.goStore_Ruby = Obj("Store_Ruby", select.goStore);

		string[] skills = { "스프린터", "태극권", "산삼", "스트라이크", "도사" };
		Store_Data_Upgrade[] upgrades = new Store_Data_Upgrade[5];
		// There are five upgrade entries with item types 1 to 5. All share the same five-step
		// price ladder, doubling from 500 to 8000 gems and from 5 to 80 rubies.
		for (int i = 0; i < 5; i++)
			upgrades[i] = new Store_Data_Upgrade { ItemType = (enITEM_ICON_TYPE)(i + 1), ItemName = skills[i], IsShow = true,
				ItemGemPrice_upgrade = new[] { 500, 1000, 2000, 4000, 8000 }, ItemRubyPrice_upgrade = new[] { 5, 10, 20, 40, 80 } };
		Add<GUI_System_upgrade>("GUI_System_upgrade", window.goStore_Upgrade).UpgradeData = upgrades;

		string[] names = { "쿵캣", "쿵독", "쿵시스터", "몽키", "라이언" };
		int[] gems = { 0, 3000, 5000, 0, 10000 }, rubies = { 0, 30, 50, 80, 100 };
		Store_Data_Character[] chars = new Store_Data_Character[5];
		// Index i gives category i + 1, code 10000 + i and that index's prices. Index 2, for
		// example, is code 10002 at 5000 gems or 50 rubies. The detail text is the name plus a
		// fixed suffix.
		for (int i = 0; i < 5; i++)
			chars[i] = new Store_Data_Character { CharacterSelect = (enCHAR_CATEGORY)(i + 1), CharacterCode = 10000 + i, ItemName = names[i],
				ItemDetail = names[i] + " 캐릭터", ItemGemPrice = gems[i], ItemRubyPrice = rubies[i], IsShow = true };
		Add<GUI_System_character>("GUI_System_character", window.goStore_Character).CharacterData = chars;

		// There are two usable items, codes 20000 and 20001.
		Add<GUI_System_item>("GUI_System_item", window.goStore_Item).ItemData = new[] {
			new Store_Data_Item { ItemType = enUSABLE_ITEM_TYPE.REVIVAL, ItemCode = 20000, ItemName = "부활", ItemGemPrice = 300, ItemRubyPrice = 3, IsShow = true },
			new Store_Data_Item { ItemType = enUSABLE_ITEM_TYPE.CHECK_POINT, ItemCode = 20001, ItemName = "체크포인트", ItemGemPrice = 200, ItemRubyPrice = 2, IsShow = true } };

		// The three ruby packs carry their count, price and a string item code.
		Add<GUI_System_ruby>("GUI_System_ruby", window.goStore_Ruby).RubyData = new[] {
			new Store_Data_Ruby { RubyIcon = enRUBY_TYPE.RUBY_ROCK, RubyCount = 10, RubyPrice = 1000, ItemCode = "0910000010", ItemName = "루비 10개" },
			new Store_Data_Ruby { RubyIcon = enRUBY_TYPE.RUBY_POCKET, RubyCount = 55, RubyPrice = 5000, ItemCode = "0910000055", ItemName = "루비 55개" },
			new Store_Data_Ruby { RubyIcon = enRUBY_TYPE.RUBY_BAG, RubyCount = 120, RubyPrice = 10000, ItemCode = "0910000120", ItemName = "루비 120개" } };
	}

	static void BuildSetting(GUI_Main_Store_Select select, GameObject ui)
	{
		select.goSetting = Obj("SettingPage", ui);
		Sprite("back", select.goSetting, "page_setting");
		GUI_Setting setting = Add<GUI_Setting>("GUI_Setting", select.goSetting);
		GameObject go = setting.gameObject;
		foreach (string m in new[] { "Btn_Sound_OnOff", "Btn_AutoMessage_OnOff", "Btn_Profile_Change", "Btn_GameCenter_Logout", "Btn_credit",
			"Btn_Item_ShortCut", "Btn_CharBuy_ShortCut", "Btn_CashBuy_ShortCut", "Btn_Mail_ShortCut", "Btn_Invitation_ShortCut" })
			Button(m, go, go, m);
		// transform.Find needs the button that the loop above created under the setting object.
		// Moving this line before the loop, or renaming that button, makes Find return null.
		setting.ICON_MsgOff = Sprite("ICON_MsgOff", go.transform.Find("Btn_AutoMessage_OnOff").gameObject, "icon_msg").GetComponent<UISprite>();
		setting.SoundOption = Obj("SoundOption", go);
		Button("Btn_Sound_OnOff_Back", setting.SoundOption, go, "Btn_Sound_OnOff_Back");
		foreach (string b in new[] { "btn_sound_BGM_on", "btn_sound_BGM_off", "btn_sound_Effect_on", "btn_sound_Effect_off" })
			Button(b, setting.SoundOption, null, "Btn_click").AddComponent<GUI_Setting_On_Off>();
	}

	static partial void RegisterLobbyPrefabs()
	{
		// Each entry ties a load path to a factory. The store, main and list rows are built by the
		// methods below.
		Engine.RegisterAsset("BGM/InGame_BGM", () => Obj("InGame_BGM", null, typeof(AudioSource)));
		Engine.RegisterAsset("GUI/icon_char_kungcat", () => new Texture { name = "icon_char_kungcat" });
		Engine.RegisterAsset("GUI/store/store_item_upgrade", UpgradeRow);
		Engine.RegisterAsset("GUI/store/store_character", CharacterRow);
		Engine.RegisterAsset("GUI/store/store_item", ItemRow);
		Engine.RegisterAsset("GUI/store/store_ruby", RubyRow);
		Engine.RegisterAsset("GUI/Main/main_user_item", UserRow);
		Engine.RegisterAsset("GUI/Main/main_clover_buy", CloverRow);
		Engine.RegisterAsset("GUI/Mail/mail_item", MailRow);
		Engine.RegisterAsset("GUI/Invitation/invitation_item", InvitationRow);
	}

	/// <summary>
	/// Spr and Lab only add a bare sprite or label under the parent and return it.
	/// </summary>
	static UISprite Spr(string name, GameObject parent) { return Add<UISprite>(name, parent); }
	static UILabel Lab(string name, GameObject parent) { return Add<UILabel>(name, parent); }

	/// <summary>Digit sprites under a display, most significant first on screen; the array is ones-first or not, as its display reads it.</summary>
	static UISprite[] Digits(GameObject go, int count, bool onesFirst)
	{
		UISprite[] digits = new UISprite[count];
		for (int i = count - 1; i >= 0; i--) digits[onesFirst ? i : count - 1 - i] = Spr("digit" + i, go);
		return digits;
	}

	static NGUIHelper_Display_price Price(string name, GameObject parent, string baseName, int count)
	{
		NGUIHelper_Display_price display = Add<NGUIHelper_Display_price>(name, parent);
		// Price displays get their digits ones-first.
		display.PriceDigit = Digits(display.gameObject, count, true);
		display.SpriteBaseName = baseName;
		return display;
	}

	static NGUIHelper_Display_ruby_price RubyPrice(string name, GameObject parent, string baseName, int count)
	{
		NGUIHelper_Display_ruby_price display = Add<NGUIHelper_Display_ruby_price>(name, parent);
		// Ruby-price displays get their digits in creation order.
		display.PriceDigit = Digits(display.gameObject, count, false);
		display.SpriteBaseName = baseName;
		return display;
	}

	static GameObject UpgradeRow()
	{
		// Each store row is itself a button sending "Btn_select_Item". It has no parent and is
		// passed a null target.
		GameObject go = Button("store_item_upgrade", null, null, "Btn_select_Item");
		GUI_Parts_upgrade_item row = go.AddComponent<GUI_Parts_upgrade_item>();
		row.comp_Upgrade_gauge = Add<UIFilledSprite>("comp_Upgrade_gauge", go);
		row.comp_Upgrade_gauge.spriteName = "upgrade_gauge";
		row.comp_Item_icon = Spr("comp_Item_icon", go);
		row.comp_Item_name = Lab("comp_Item_name", go);
		row.compPriceGemBack = Spr("compPriceGemBack", go);
		row.compPrice_gem = Lab("compPrice_gem", go);
		row.compPriceRubyBack = Spr("compPriceRubyBack", go);
		row.compPrice_ruby = Lab("compPrice_ruby", go);
		return go;
	}

	static GameObject CharacterRow()
	{
		GameObject go = Button("store_character", null, null, "Btn_select_Item");
		GUI_Parts_character_item row = go.AddComponent<GUI_Parts_character_item>();
		row.compCharacterIcon = Spr("compCharacterIcon", go);
		row.compCharacterName = Lab("compCharacterName", go);
		row.compCharacterDetail = Lab("compCharacterDetail", go);
		// Only the UISprite of the Ready/Using button is stored. The button is wired to the row
		// object and also gets a UIButtonScale.
		row.compReady_Using_Button = Button("Btn_Ready_Using", go, go, "Btn_Ready_Using").GetComponent<UISprite>();
		row.compReady_Using_Button.gameObject.AddComponent<UIButtonScale>();
		row.compCharacterGemPriceBack = Spr("compCharacterGemPriceBack", go);
		row.compCharacterGemPrice = Lab("compCharacterGemPrice", go);
		row.compCharacterRubyPriceBack = Spr("compCharacterRubyPriceBack", go);
		row.compCharacterRubyPrice = Lab("compCharacterRubyPrice", go);
		return go;
	}

	static GameObject ItemRow()
	{
		GameObject go = Button("store_item", null, null, "Btn_select_Item");
		GUI_Parts_item_item row = go.AddComponent<GUI_Parts_item_item>();
		row.compItemIcon = Spr("compItemIcon", go);
		row.compItemName = Lab("compItemName", go);
		row.compItemGemPriceBack = Spr("compItemGemPriceBack", go);
		row.compItemGemPrice = Lab("compItemGemPrice", go);
		row.compItemRubyPriceBack = Spr("compItemRubyPriceBack", go);
		row.compItemRubyPrice = Lab("compItemRubyPrice", go);
		// The owned-count label starts at "0".
		row.compItemCount = Label("compItemCount", go, "0");
		return go;
	}

	static GameObject RubyRow()
	{
		GameObject go = Button("store_ruby", null, null, "Btn_select_Item");
		GUI_Parts_ruby_item row = go.AddComponent<GUI_Parts_ruby_item>();
		row.compRubyIcon = Spr("compRubyIcon", go);
		row.compRubyName = Lab("compRubyName", go);
		row.compRubyPrice = Lab("compRubyPrice", go);
		// The ruby count uses three "ruby_num_" digits in creation order.
		row.compRubyCount = RubyPrice("compRubyCount", go, "ruby_num_", 3);
		return go;
	}

	static GameObject UserRow()
	{
		GameObject go = Obj("main_user_item", null, typeof(GUI_Parts_main_user_item));
		GUI_Parts_main_user_item row = go.GetComponent<GUI_Parts_main_user_item>();
		row.compUserRanking = Spr("compUserRanking", go);
		// The two rank digits are plain sprites, with digit1 created before digit0.
		row.compUserRanking_digit1 = Spr("compUserRanking_digit1", go);
		row.compUserRanking_digit0 = Spr("compUserRanking_digit0", go);
		row.compUserIcon = Spr("compUserIcon", go);
		row.compUserTexture = Add<UITexture>("compUserTexture", go);
		row.compUserName = Lab("compUserName", go);
		row.compUserRecord = Lab("compUserRecord", go);
		// The point total uses nine "point_num_" digits ones-first. The two comma sprites are
		// separate children.
		row.compUserPoint = Price("compUserPoint", go, "point_num_", 9);
		row.compUserPointComma6 = Spr("compUserPointComma6", go);
		row.compUserPointComma3 = Spr("compUserPointComma3", go);
		// The clover-send button is wired to the row and is kept in btn_cloverSend.
		row.btn_cloverSend = Button("btn_cloverSend", go, go, "Btn_Click_CloverSend");
		return go;
	}

	static GameObject CloverRow()
	{
		GameObject go = Button("main_clover_buy", null, null, "btn_click_clover_buy");
		GUI_Parts_main_clover_buy row = go.AddComponent<GUI_Parts_main_clover_buy>();
		// In this row the clover count uses two digits in creation order, and the ruby price uses
		// three digits ones-first.
		row.compCloverCount = RubyPrice("compCloverCount", go, "clover_num_", 2);
		row.compRubyPrice = Price("compRubyPrice", go, "ruby_num_", 3);
		return go;
	}

	static GameObject MailRow()
	{
		GameObject go = Obj("mail_item", null, typeof(GUI_Parts_mail_item));
		GUI_Parts_mail_item row = go.GetComponent<GUI_Parts_mail_item>();
		row.compUserIcon = Spr("compUserIcon", go);
		// Here compUserImage holds the GameObject carrying the UITexture, not the UITexture as in
		// UserRow.
		row.compUserImage = Obj("compUserImage", go, typeof(UITexture));
		row.compUserName = Lab("compUserName", go);
		// The send button is wired to the row but is not kept in any field.
		Button("Btn_send_clover", go, go, "Btn_send_clover");
		return go;
	}

	static GameObject InvitationRow()
	{
		GameObject go = Obj("invitation_item", null, typeof(GUI_Parts_invitation_item));
		GUI_Parts_invitation_item row = go.GetComponent<GUI_Parts_invitation_item>();
		row.compUserIcon = Spr("compUserIcon", go);
		row.compUserName = Lab("compUserName", go);
		// Only the UISprite of the invitation button is stored on the row.
		row.compBtnInvitation = Button("Btn_send_invitation", go, go, "Btn_send_invitation").GetComponent<UISprite>();
		return go;
	}
}
