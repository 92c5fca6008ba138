// The scene table: what each scene of the game held, built from the scripts' own components with
// the inspector data they read. Art stays blank: sprites carry only their names.
using System;
using UnityEngine;

public static partial class Player
{
	/// <summary>The first scene, build index 0: no code names it.</summary>
	public const string FirstScene = "Logo";

	static void RegisterScenes()
	{
		Engine.RegisterScene(FirstScene, BuildLogo);
		RegisterLobby();
		RegisterInGame();
		RegisterOtherScenes();
	}

	static void RegisterPrefabs()
	{
		RegisterLobbyPrefabs();
		RegisterInGamePrefabs();
	}

	static partial void RegisterLobby();
	static partial void RegisterInGame();
	static partial void RegisterOtherScenes();
	static partial void RegisterLobbyPrefabs();
	static partial void RegisterInGamePrefabs();

	/// <summary>The root the scene's widgets hang under.</summary>
	public static GameObject UIRoot()
	{
		return Obj("UI Root", null);
	}

	/// <summary>The shared popup (GUI_System_popup), active at load so its Awake runs and hides it.</summary>
	public static GUI_System_popup Popup(GameObject parent)
	{
		GameObject go = Obj("GUI_System_popup", parent, typeof(GUI_System_popup));
		GUI_System_popup popup = go.GetComponent<GUI_System_popup>();
		popup.compPopupBack = Add<UISprite>("compPopupBack", go);
		popup.compPopupMsg = Add<UILabel>("compPopupMsg", go);
		popup.Btn_yes = Button("Btn_yes", go, go, "Btn_click_yes");
		popup.Btn_no = Button("Btn_no", go, go, "Btn_click_no");
		popup.Btn_ok = Button("Btn_ok", go, go, "Btn_click_ok");
		popup.compGemPriceBack = Button("compGemPriceBack", go, go, "Btn_click_gem");
		popup.compRubyPriceBack = Button("compRubyPriceBack", go, go, "Btn_click_ruby");
		popup.compGemPrice = Add<UILabel>("compGemPrice", popup.compGemPriceBack);
		popup.compRubyPrice = Add<UILabel>("compRubyPrice", popup.compRubyPriceBack);
		popup.compChecker = Add<UISprite>("compChecker", go);
		return popup;
	}

	/// <summary>Logo and login (notes/scenes.md §1.1).</summary>
	static void BuildLogo()
	{
		GameObject ui = UIRoot();
		GameObject logo = Obj("GUI_Login_Logo_process", ui, typeof(GUI_Login_Logo_process));
		GUI_Login_Logo_process login = logo.GetComponent<GUI_Login_Logo_process>();
		login.Logo_Company = Sprite("Logo_Company", logo, "logo_company");
		login.Logo_Tstore = Sprite("Logo_Tstore", logo, "logo_tstore");
		login.Logo_TItle = Sprite("Logo_TItle", logo, "logo_title");
		login.Agreement_Root = Sprite("Agreement_Root", logo, "agreement_page");
		GameObject check = Button("Btn_Click_Check", login.Agreement_Root, logo, "Btn_Click_Check");
		login.Check_Agreement = Sprite("Check_Agreement", check, "check_mark").GetComponent<UISprite>();
		Button("Btn_Click_Agreement", login.Agreement_Root, logo, "Btn_Click_Agreement");
		Popup(ui);
		Obj("GetServerRes_Login", null, typeof(GetServerRes_Login));
		Obj("TSGC_Event", null, typeof(TSGC_Event));
		Obj("BackButton", null, typeof(BackButton), typeof(SetRunInBackground), typeof(NeverSleep));
	}

	/// <summary>An object showing one sprite.</summary>
	public static GameObject Sprite(string name, GameObject parent, string spriteName)
	{
		GameObject go = Obj(name, parent, typeof(UISprite));
		go.GetComponent<UISprite>().spriteName = spriteName;
		return go;
	}
}
