// The scenes outside the lobby and the run (notes/scenes.md §1.4-1.6): profile edit, credit, and the
// older UI layer's screens, each holding the objects its scripts look up by name.
using System;
using System.Linq;
using UnityEngine;

public static partial class Player
{
	static partial void RegisterOtherScenes()
	{
		Engine.RegisterScene("ProfileModify", BuildProfileModify);
		Engine.RegisterScene("Credit", BuildCredit);
		Engine.RegisterScene("SingleMainMenu", () =>
		{
			GameObject panel;
			OldScreen<SingleMainMenu_GUI>("Btn_CloverStore Btn_RubyStore Btn_Exit Btn_GameStart", "SingleMainMenuBGPlane Bg_loadingPlane",
				Seq("Rst_Diatance_", 6) + "Rst_Distance_m Rst_Distance_Comma " + Seq("Rst_ScorePos_", 7) + "Rst_Score_Comma_1 Rst_Score_Comma_2 " + Seq("Item_Clover_", 5),
				true, out panel).m_AudioClip_start_click = Clip("start_click");
			panel.transform.Find("Bg_loadingPlane").GetComponent<Renderer>().enabled = false;
		});
		Engine.RegisterScene("MultiMainMenu", BuildMultiMainMenu);
		Engine.RegisterScene("E_MailLogIn", () => OldScreen<E_MailLoIn_GUI>("Btn_close Btn_GameStart", "BackgroundPlane BgSkinPlane"));
		Engine.RegisterScene("CloverStore", () => OldScreen<CloverStore_GUI>("Btn_Close Btn_GameStart", "BackgroundPlane"));
		Engine.RegisterScene("RubyStore", () => OldScreen<RubyStore_GUI>("Btn_Close Btn_GameStart", "TempRubyStoreBG"));
		Engine.RegisterScene("ConfigureBase", () => OldScreen<ConfigureBase_GUI>("Btn_Account Btn_RubyStore Btn_Exit", "BackgroundPlane"));
		Engine.RegisterScene("AccountEdit", BuildAccountEdit);
		if (Legacy)
			Engine.RegisterScene("GameModeSelect", () =>
				OldScreen<GameModeSel_GUI>("SingleButton MultiButton", "BackgroundPlane", inputs: false).SingleClickSound = Clip("single_click"));

		Engine.RegisterAsset("GUI/Profile/item_profile", () =>
		{
			GameObject go = Obj("item_profile", null, typeof(UITexture), typeof(GUI_Parts_default_img_item), typeof(BoxCollider), typeof(ButtonMessage));
			ButtonMessage button = go.GetComponent<ButtonMessage>();
			button.target = go;
			button.functionName = "Btn_click_default_img";
			return go;
		});
		Engine.RegisterAsset("Item 0", () =>
		{
			GameObject go = Obj("Item 0", null, typeof(UIDragPanelContents), typeof(ItemEdit_GUI));
			ItemEdit_GUI item = go.GetComponent<ItemEdit_GUI>();
			item.RankLabel = Label("RankLabel", go, "");
			item.NameLabel = Label("NameLabel", go, "");
			item.ScoreLabel = Label("ScoreLabel", go, "");
			item.DistanceLabel = Label("DistanceLabel", go, "");
			return go;
		});
	}

	/// <summary>
	/// Name page and picture page. The main image comes first so its Awake runs before
	/// GUI_System_profile's; Btn_back sits outside both pages (picture page: back to the name page,
	/// name page: back to the lobby).
	/// </summary>
	static void BuildProfileModify()
	{
		GameObject ui = UIRoot();
		Obj("GUI_System_main_img", ui, typeof(UITexture), typeof(GUI_System_main_img));
		GameObject name = Obj("GUI_System_modify_name", ui, typeof(GUI_System_modify_name));
		name.GetComponent<GUI_System_modify_name>().NameOutput = Label("NameOutput", name, "");
		Button("Btn_click_modify_profile", name, name, "Btn_click_modify_profile");
		Button("Btn_click_modify_profile_img", name, name, "Btn_click_modify_profile_img");
		GameObject profile = Obj("GUI_System_profile", ui, typeof(GUI_System_profile));
		Button("Btn_click_default_ImgeSelect", profile, profile, "Btn_click_default_ImgeSelect");
		Button("Btn_click_select_album_img", profile, profile, "Btn_click_select_album_img");
		Button("Btn_click_set_album_img", profile, profile, "Btn_click_set_album_img");
		Obj("GUI_System_load_default_img", profile, typeof(GUI_System_load_default_img));
		Button("Btn_back", ui, profile, "Btn_back");
		Popup(ui);
		Obj("GetServerRes_Game", null, typeof(GetServerRes_Game));
	}

	static void BuildCredit()
	{
		GameObject credit = Obj("GUI_Credit", UIRoot(), typeof(GUI_Credit));
		Button("Btn_return", credit, credit, "Btn_return");
	}

	/// <summary>The multi menu; the older ranking scroll (MyScrollAddNode_GUI, rows "Item 0") is its content.</summary>
	static void BuildMultiMainMenu()
	{
		GameObject panel;
		OldScreen<MultiMainMenu_GUI>("Btn_CloverStore Btn_RubyStore Btn_Exit Btn_GameStart Btn_Option", "BackgroundPlane Bg_LoadingPlane",
			Seq("Rst_DLevel_", 3) + Seq("Rst_ScorePos_", 7) + "Rst_Score_Comma_1 Rst_Score_Comma_2 " + Seq("Item_Clover_", 5), true, out panel);
		GameObject scroll = Obj("MyScrollPanel", panel.transform.parent.gameObject,
			typeof(UIPanel), typeof(UIDraggablePanel), typeof(MyClipReSize_GUI), typeof(MyScrollAddNode_GUI));
		scroll.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 640, 600);
		Obj("MyScrollGrid", scroll, typeof(UIGrid), typeof(MyScrollCtrl_GUI));
	}

	/// <summary>The account screen; the older my-info edit (MyInfoEdit_GUI) shares its panel.</summary>
	static void BuildAccountEdit()
	{
		GameObject panel;
		OldScreen<AccountEdit_GUI>("Btn_LogOut Btn_RubyStore Btn_Exit Btn_close Btn_EditOK", "BackgroundPlane E_MailLogInPlane Win_SkinLogInPlane", "", true, out panel);
		Obj("MyInfoEdit_GUI", panel.transform.parent.gameObject, typeof(MyInfoEdit_GUI));
		Label("E_NickNameEdit", panel, "");
		foreach (string box in new[] { "Checkbox_Man", "Checkbox_Woman" })
			Obj(box, panel, typeof(UISprite), typeof(BoxCollider), typeof(UIButton), typeof(UICheckbox)).GetComponent<UISprite>().spriteName = box;
	}

	static T OldScreen<T>(string buttons, string planes, string sprites = "", bool inputs = true) where T : Component
	{
		GameObject panel;
		return OldScreen<T>(buttons, planes, sprites, inputs, out panel);
	}

	/// <summary>
	/// An older screen: its script on an object of its own and the "Panel" the script finds, holding
	/// buttons (sprite and collider; the script hooks UIEventListener.onClick in Start), planes
	/// (renderers), sprites and the e-mail/password input labels, named as the script looks them up.
	/// </summary>
	static T OldScreen<T>(string buttons, string planes, string sprites, bool inputs, out GameObject panel) where T : Component
	{
		GameObject ui = UIRoot();
		T script = Add<T>(typeof(T).Name, ui);
		panel = Obj("Panel", ui);
		foreach (string name in Names(buttons)) Obj(name, panel, typeof(UISprite), typeof(BoxCollider)).GetComponent<UISprite>().spriteName = name;
		foreach (string name in Names(planes)) Obj(name, panel, typeof(MeshRenderer));
		foreach (string name in Names(sprites)) Sprite(name, panel, name);
		if (inputs)
		{
			Label("E_MailInput", panel, "");
			Label("PassWordInput", panel, "");
		}
		return script;
	}

	static string[] Names(string list) { return list.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); }

	static string Seq(string prefix, int count) { return string.Concat(Enumerable.Range(0, count).Select(i => prefix + i + " ")); }

	static AudioClip Clip(string name) { return new AudioClip { name = name, length = 0.3f }; }
}
