/*
 * Shows exactly one of five panels (main page, store, settings, mail, invitation) and hides the
 * other four. Awake publishes the instance through the static field and opens the main page. Each
 * Sel method then swaps the visible panel. Every panel reference is null-checked, so a panel left
 * unassigned is simply skipped. Opening the mail panel also sends a gift-list request for the
 * current player, and the Btn_ handlers map individual buttons onto these Sel methods.
 */
using UnityEngine;
using RenbeTra.NetworkLib;

public class GUI_Main_Store_Select : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it holds whichever instance woke last; other scripts reach the panel
    /// switcher through it.
    /// </summary>
    public static GUI_Main_Store_Select shared = null;

    //  포인트 선택시~~
    public GameObject goMainPage;
    public GameObject goStore;
    public GameObject goSetting;
    public GameObject goMail;
    public GameObject goInvitation;

    void Awake()
    {
        shared = this;

        // Starts in the main-page view no matter which panels were left active in the scene.
        SelMainPage();
    }//  fn Awake

    /// <summary>
    /// Each Sel method hides every panel except its own, so only one panel is visible after any
    /// call.
    /// </summary>
    public void SelMainPage()
    {
        //  메인페이지를 보여줌~~
        if(goMainPage != null)
            GUI_Util.Show_Hide_GUI(goMainPage, true);

        if (goStore != null)
            GUI_Util.Show_Hide_GUI(goStore, false);

        if (goSetting != null)
            GUI_Util.Show_Hide_GUI(goSetting, false);

        if (goMail != null)
            GUI_Util.Show_Hide_GUI(goMail, false);
        if (goInvitation != null)
            GUI_Util.Show_Hide_GUI(goInvitation, false);
    }//  fn SelMainPage

    public void SelStore()
    {
        if (goMainPage != null)
            GUI_Util.Show_Hide_GUI(goMainPage, false);

        //  스토어를 보여줌~!~!~
        if (goStore != null)
            GUI_Util.Show_Hide_GUI(goStore, true);

        if (goSetting != null)
            GUI_Util.Show_Hide_GUI(goSetting, false);

        if (goMail != null)
            GUI_Util.Show_Hide_GUI(goMail, false);
        if (goInvitation != null)
            GUI_Util.Show_Hide_GUI(goInvitation, false);
    }//  fn SelStore
    public void SelSetting()
    {
        if (goMainPage != null)
            GUI_Util.Show_Hide_GUI(goMainPage, false);

        if (goStore != null)
            GUI_Util.Show_Hide_GUI(goStore, false);

        //  세팅을 보여줌~
        if (goSetting != null)
            GUI_Util.Show_Hide_GUI(goSetting, true);
        if (goMail != null)
            GUI_Util.Show_Hide_GUI(goMail, false);
        if (goInvitation != null)
            GUI_Util.Show_Hide_GUI(goInvitation, false);
    }//  fn SelSetting

    public void SelMail()
    {
        if (goMainPage != null)
            GUI_Util.Show_Hide_GUI(goMainPage, false);

        if (goStore != null)
            GUI_Util.Show_Hide_GUI(goStore, false);

        if (goSetting != null)
            GUI_Util.Show_Hide_GUI(goSetting, false);

        //  메일을 보여줌~~
        if (goMail != null)
            GUI_Util.Show_Hide_GUI(goMail, true);
        if (goInvitation != null)
            GUI_Util.Show_Hide_GUI(goInvitation, false);

        // Runs every time the mail panel opens, so each visit requests the gift list again using
        // the player info held in GlobalData.
        NeoInterface.Instance.GDMSGiftListReq(GlobalData._GData.MyInfo);
    }//  fn SelMail
    public void SelInvitation()
    {
        if (goMainPage != null)
            GUI_Util.Show_Hide_GUI(goMainPage, false);

        if (goStore != null)
            GUI_Util.Show_Hide_GUI(goStore, false);

        if (goSetting != null)
            GUI_Util.Show_Hide_GUI(goSetting, false);

        if (goMail != null)
            GUI_Util.Show_Hide_GUI(goMail, false);


        //  초대보상을 보여줌!!
        if (goInvitation != null)
            GUI_Util.Show_Hide_GUI(goInvitation, true);
    }//  fn SelInvitation


    protected void Btn_top_btn_ruby_buy()
    {
        // The store panel is made visible first, and only then is the store window told to select
        // its ruby section.
        SelStore();
        GUI_Store_select_window.shared.SelRuby();
    }//  fn Btn_top_btn_ruby_buy

    protected void Btn_bottom_btn_setting()
    {
        SelSetting();
    }//  fn Btn_bottom_btn_setting

    protected void Btn_bottom_btn_character()
    {
        // The character button opens the invitation panel, not a character screen.
        SelInvitation();
    }//  fn Btn_bottom_btn_character

    protected void Btn_bottom_btn_mail()
    {
        SelMail();
    }//  fn Btn_bottom_btn_mail
}//  class GUI_Main_Store_Select
