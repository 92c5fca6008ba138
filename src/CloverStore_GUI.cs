/*
 * Fits the clover store screen to the device in Start, using the same 720 by 1280 reference
 * scaling as the account screen. It then wires a close button and a game-start button found among
 * Panel's direct children. Close returns to the single- or multi-player main menu. OnGUI checks
 * the stored e-mail and password strings, stops at the first rule that fails and otherwise prints
 * both values. FixedUpdate drains one network message per step and resends login after a resume
 * flagged by OnApplicationPause.
 */
using UnityEngine;
using RenbeTra.NetworkLib;


public class CloverStore_GUI : MonoBehaviour
{
    /// <summary>
    /// Holds the first active object named Panel; when it is null, Start skips all scaling and no
    /// button gets a handler.
    /// </summary>
    private GameObject m_RootObj;
    /// <summary>
    /// Scratch values reused for each scale or position product; they hold nothing between objects.
    /// </summary>
    private float m_CacValueXX;
    private float m_CacValueYY;
    /// <summary>
    /// Width and height ratios against the 720 by 1280 layout, set once at the top of Start.
    /// </summary>
    private float m_ScaleXX;
    private float m_ScaleYY;

    private GameObject m_Btn_CloseBT;
    private GameObject m_GameStartBT;


    private UILabel m_E_MailInput_LV = null;
    private UILabel m_PassWordInput_LV = null;
    private int m_PushCount = 0;

    /// <summary>
    /// OnGUI reads these two strings; it draws nothing while either one is empty.
    /// </summary>
    string m_EMailStr  = string.Empty;
    string m_PassWordStr = string.Empty;



    void Start()
    {
        // Example: a 540 by 960 screen gives 0.75 on both axes, so a label with localScale (40,
        // 40) shrinks to (30, 30).
        m_ScaleXX = Screen.width / 720.0f;
        m_ScaleYY = Screen.height / 1280.0f;

        m_RootObj = GameObject.Find("Panel");

        if (m_RootObj != null)
        {
            // Buttons are processed first, and the image-button pass below relies on that order to
            // avoid scaling the same object twice.
            UIButton[] BArray = m_RootObj.GetComponentsInChildren<UIButton>();
            foreach (UIButton cbt in BArray)
            {
                m_CacValueXX = cbt.transform.localScale.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbt.transform.localScale.y;
                m_CacValueYY *= m_ScaleYY;
                cbt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                // World position is multiplied and z is set to 0, so an element's final place
                // depends on Panel's own world position.
                m_CacValueXX = cbt.transform.position.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbt.transform.position.y;
                m_CacValueYY *= m_ScaleYY;
                cbt.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
            }


            UIImageButton[] IBArray = m_RootObj.GetComponentsInChildren<UIImageButton>();
            foreach (UIImageButton cibt in IBArray)
            {
                // An object with both components was already scaled in the button loop; without
                // this skip its size would be multiplied by the ratio twice.
                if (cibt.GetComponent<UIButton>() != null)
                    continue;
                m_CacValueXX = cibt.transform.localScale.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cibt.transform.localScale.y;
                m_CacValueYY *= m_ScaleYY;
                cibt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                m_CacValueXX = cibt.transform.position.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cibt.transform.position.y;
                m_CacValueYY *= m_ScaleYY;
                cibt.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
            }


            UISprite[] USpeArray = m_RootObj.GetComponentsInChildren<UISprite>();
            foreach (UISprite cbt in USpeArray)
            {
                // These three names are excluded from both resizing and moving.
                if (cbt.gameObject.name == "Background") continue;
                if (cbt.gameObject.name == "Checkmark") continue;
                if (cbt.gameObject.name == "MyLabel") continue;

                m_CacValueXX = cbt.transform.localScale.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbt.transform.localScale.y;
                m_CacValueYY *= m_ScaleYY;
                cbt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                // A sprite at its parent's local origin is resized but not moved; it only moves if
                // either coordinate is non-zero.
                if (cbt.transform.localPosition.x == 0.0f)
                    if (cbt.transform.localPosition.y == 0.0f)
                        continue;

                m_CacValueXX = cbt.transform.position.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbt.transform.position.y;
                m_CacValueYY *= m_ScaleYY;
                cbt.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
            }



            UILabel[] LabelArray = m_RootObj.GetComponentsInChildren<UILabel>();
            foreach (UILabel cbtL in LabelArray)
            {
                // The name checks run before the parent filter, so labels nested deeper under
                // Panel are still captured.
                if (cbtL.gameObject.name == "E_MailInput")
                {
                    m_E_MailInput_LV = cbtL;
                }

                if (cbtL.gameObject.name == "PassWordInput")
                {
                    m_PassWordInput_LV = cbtL;
                }

                // Only labels whose direct parent is named Panel are transformed; labels inside
                // widgets follow their parent's scaling instead.
                if (cbtL.transform.parent.name != "Panel") continue;

                m_CacValueXX = cbtL.transform.localScale.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbtL.transform.localScale.y;
                m_CacValueYY *= m_ScaleYY;
                cbtL.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                m_CacValueXX = cbtL.transform.position.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbtL.transform.position.y;
                m_CacValueYY *= m_ScaleYY;
                cbtL.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
            }
            

            // Direct-child lookup only; if the child is missing, the click handler is never
            // attached.
            Transform BTObj = m_RootObj.transform.FindChild("Btn_Close");
            if (BTObj != null)
                m_Btn_CloseBT = BTObj.gameObject;
            if(m_Btn_CloseBT != null)
            {
                UIEventListener.Get(m_Btn_CloseBT).onClick += Btn_CloseClick;
            }


            BTObj = m_RootObj.transform.FindChild("Btn_GameStart");
            if (BTObj != null)
                m_GameStartBT = BTObj.gameObject;
            if (m_GameStartBT != null)
            {
                UIEventListener.Get(m_GameStartBT).onClick += Btn_GameStartClick;
            }


            // Only the scale of the background plane changes; its position is left as authored.
            Transform TestObj = m_RootObj.transform.FindChild("BackgroundPlane");
            if(TestObj != null)
            {
                m_CacValueXX = TestObj.localScale.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = TestObj.localScale.y;
                m_CacValueYY *= m_ScaleYY;
                TestObj.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
            }
        }
    }



    void Btn_CloseClick(GameObject obj)
    {
        // In single play the saved single-player info is loaded before returning to the single
        // menu; otherwise the multi-player menu loads straight away.
        if (GlobalData._GData.SinglePlay == true)
        {
            GlobalData._GData.LoadSingleInfo();
            Application.LoadLevel("SingleMainMenu");
        }
        else
        {
            Application.LoadLevel("MultiMainMenu");
        }
    }

    void Btn_GameStartClick(GameObject obj)
    {
        
    }


    /// <summary>
    /// Unity may call OnGUI several times per frame for layout and repaint, so every check below
    /// runs on each call.
    /// </summary>
    void OnGUI()
    {
        // If either string is empty the method returns at once, so an e-mail with no password
        // shows no message at all.
        if (m_EMailStr == string.Empty || m_PassWordStr == string.Empty) return;

        Rect MessageBox = new Rect(10, 20, 512, 64);


        char[] EmailArray = m_EMailStr.ToCharArray();
        foreach (char cCheck in EmailArray)
        {
            // OtherLetter covers letters without case, such as Hangul syllables or CJK ideographs.
            // A single one anywhere in the e-mail shows the error and ends drawing for this call,
            // while Latin letters, digits, spaces and symbols pass.
            if (char.GetUnicodeCategory(cCheck) == System.Globalization.UnicodeCategory.OtherLetter)
            {
                GUI.Label(MessageBox, "ID는 E_Mail 영문주소만 가능합니다.");
                return;
            }
        }

        char[] PassWordArray = m_PassWordStr.ToCharArray();
        // The password gets the same test, but only after the e-mail has passed, so at most one
        // error message appears at a time.
        foreach (char cCheck in PassWordArray)
        {
            if (char.GetUnicodeCategory(cCheck) == System.Globalization.UnicodeCategory.OtherLetter)
            {
                GUI.Label(MessageBox, "Password는 영문과숫자로 공백없이 입력해 주세요.");
                return;
            }
        }


        // Either condition alone brings up the rejection message; a password equal to "Password"
        // is refused whatever the e-mail is.
        if (m_EMailStr == "aaaaaaaa11@bbbbbb.com" || m_PassWordStr == "Password")
        {
            GUI.Label(MessageBox, "이미 존재하는 ID입니다. \n또는 (Password)라는 문장은 패스워드로 \n사용할 수 없어요.");
            return;
        }


        // When every check passes, the e-mail is drawn in the first box at y 20.
        string sMessage = "ID : " + m_EMailStr;
        GUI.Label(MessageBox, sMessage);


        sMessage = "Password : " + m_PassWordStr;
        // The password is drawn as plain text in a narrower 256-wide box at y 40, just below the
        // e-mail.
        MessageBox = new Rect(10, 40, 256, 64);
        GUI.Label(MessageBox, sMessage);


        
    }


    /// <summary>
    /// One queued message is dispatched per physics step, so a backlog drains at the fixed-update
    /// rate.
    /// </summary>
    void FixedUpdate()
    {
        GlobalData._GData.CheckNetState();
        if (GlobalData._GData.MsgQueue != null && GlobalData._GData.MsgQueue.Count > 0)
        {                              //get from queue status          
            // This cast throws if anything other than a MakeResPacket has been queued.
            RenbeTra.NetworkLib.Network.MakeResPacket message = (RenbeTra.NetworkLib.Network.MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
            GlobalData._GData.Dispatcher(message);
        }
        if (GlobalData._GData.DoPause == true)
        {
            // Clearing the flag first means one resume sends exactly one login request with the
            // stored MyInfo.
            GlobalData._GData.DoPause = false;

            NeoInterface network_handle = NeoInterface.Instance;
            network_handle.GDMSLoginReq(GlobalData._GData.MyInfo);
        }
    }

    void OnApplicationQuit()
    {
        if (GlobalData._GData.ServerAccess == true)
        {
        }
    }

    /// <summary>
    /// A pause (value true) changes nothing here; a resume only raises the flag that FixedUpdate
    /// acts on.
    /// </summary>
    void OnApplicationPause(bool value)
    {
        if (value == true)
        {
        }
        else
        {
            GlobalData._GData.DoPause = true;
        }
    }
}
