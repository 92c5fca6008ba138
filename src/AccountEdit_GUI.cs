/*
 * Fits the account screen to the device and routes its buttons. Start derives x and y ratios from
 * a 720 by 1280 reference and finds the object named Panel. It multiplies the scale and world
 * position of Panel's buttons, image buttons, selected sprites and top-level labels by those
 * ratios, then wires the log-out, ruby-store and exit buttons by child name. FixedUpdate runs
 * every physics step, feeding one queued network message at a time into the shared GlobalData
 * dispatcher. It also resends login after the app resumes, using a flag that OnApplicationPause
 * sets.
 */
using UnityEngine;
using RenbeTra.NetworkLib;


public class AccountEdit_GUI : MonoBehaviour
{
    /// <summary>
    /// Set once in Start by GameObject.Find, which returns the first active object named Panel; if
    /// there is none, no layout change or button wiring happens at all.
    /// </summary>
    private GameObject m_RootObj;
    /// <summary>
    /// Scratch values overwritten for every product below; they carry nothing from one object to
    /// the next.
    /// </summary>
    private float m_CacValueXX;
    private float m_CacValueYY;
    /// <summary>
    /// Screen-to-reference ratios, computed once in Start and applied to every scaled object.
    /// </summary>
    private float m_ScaleXX;
    private float m_ScaleYY;

    private GameObject m_Btn_LogOut;
    private GameObject m_Btn_RubyStore;
    private GameObject m_Btn_Exit;


    private UILabel m_E_MailInput_LV = null;
    private UILabel m_PassWordInput_LV = null;
    private int m_PushCount = 0;

    string m_EMailStr  = string.Empty;
    string m_PassWordStr = string.Empty;



    void Start()
    {
        // Example: on a 1080 by 1920 screen both ratios are 1.5, so a button with localScale (100,
        // 40) becomes (150, 60). On 720 by 1280 both ratios are 1 and nothing changes.
        m_ScaleXX = Screen.width / 720.0f;
        m_ScaleYY = Screen.height / 1280.0f;

        m_RootObj = GameObject.Find("Panel");

        if (m_RootObj != null)
        {
            // Without arguments this returns components on active objects only, Panel itself
            // included.
            UIButton[] BArray = m_RootObj.GetComponentsInChildren<UIButton>();
            foreach (UIButton cbt in BArray)
            {
                m_CacValueXX = cbt.transform.localScale.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbt.transform.localScale.y;
                m_CacValueYY *= m_ScaleYY;
                // The z of scale is forced to 1 and the z of world position below to 0, so any
                // depth set in the editor is dropped.
                cbt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                // World position rather than local position is multiplied, so the result depends
                // on where Panel sits. With a ratio of 1.5, a button at world x 0.2 moves to 0.3.
                m_CacValueXX = cbt.transform.position.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbt.transform.position.y;
                m_CacValueYY *= m_ScaleYY;
                cbt.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
            }


            UIImageButton[] IBArray = m_RootObj.GetComponentsInChildren<UIImageButton>();
            foreach (UIImageButton cibt in IBArray)
            {
                // Objects that also carry a UIButton were already scaled in the loop above;
                // skipping them avoids a second multiplication, which at 1.5 would give 2.25.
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
                // Sprites with these object names keep their authored size and place.
                if (cbt.gameObject.name == "Background") continue;
                if (cbt.gameObject.name == "Checkmark") continue;
                if (cbt.gameObject.name == "MyLabel") continue;

                m_CacValueXX = cbt.transform.localScale.x;
                m_CacValueXX *= m_ScaleXX;
                m_CacValueYY = cbt.transform.localScale.y;
                m_CacValueYY *= m_ScaleYY;
                cbt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                // A sprite exactly on its parent's origin (both local coordinates zero) keeps its
                // new size but is not moved.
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
                // The input labels are captured before the parent test, so they are found even
                // when nested deeper than Panel's direct children.
                if (cbtL.gameObject.name == "E_MailInput")
                {
                    m_E_MailInput_LV = cbtL;
                }

                if (cbtL.gameObject.name == "PassWordInput")
                {
                    m_PassWordInput_LV = cbtL;
                }

                // Only labels whose direct parent is named Panel are resized and moved; labels
                // inside buttons or other widgets follow their parent's scaling instead.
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
            

            // FindChild looks at direct children only; a button that is not found is left unwired
            // without error.
            Transform BTObj = m_RootObj.transform.FindChild("Btn_LogOut");
            if (BTObj != null)
                m_Btn_LogOut = BTObj.gameObject;
            if(m_Btn_LogOut != null)
            {
                UIEventListener.Get(m_Btn_LogOut).onClick += Btn_LogOut;
            }

            BTObj = m_RootObj.transform.FindChild("Btn_RubyStore");
            if (BTObj != null)
                m_Btn_RubyStore = BTObj.gameObject;
            if (m_Btn_RubyStore != null)
            {
                UIEventListener.Get(m_Btn_RubyStore).onClick += Btn_RubyStore;
            }

            BTObj = m_RootObj.transform.FindChild("Btn_Exit");
            if (BTObj != null)
                m_Btn_Exit = BTObj.gameObject;
            if (m_Btn_Exit != null)
            {
                UIEventListener.Get(m_Btn_Exit).onClick += Btn_ExitClick;
            }


            // The background plane is scaled but keeps its authored position.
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



    void Btn_LogOut(GameObject obj)
    {
        if (GlobalData._GData.SinglePlay == false)
        {
        }
    }
    
    void Btn_RubyStore(GameObject obj)
    {
        // LoadLevel replaces the current scene, which destroys this object along with it.
        Application.LoadLevel("RubyStore");
    }

    void Btn_ExitClick(GameObject obj)
    {
        // Single-player data is reloaded before the scene switch so the main menu starts from it.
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


    /// <summary>
    /// At most one message is handled per fixed step, so a burst of five messages takes five steps
    /// to drain.
    /// </summary>
    void FixedUpdate()
    {
        GlobalData._GData.CheckNetState();
        if (GlobalData._GData.MsgQueue != null && GlobalData._GData.MsgQueue.Count > 0)
        {                              //get from queue status          
            // The queue holds untyped objects; anything that is not a MakeResPacket throws
            // InvalidCastException at this cast.
            RenbeTra.NetworkLib.Network.MakeResPacket message = (RenbeTra.NetworkLib.Network.MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
            GlobalData._GData.Dispatcher(message);
        }
        if (GlobalData._GData.DoPause == true)
        {
            // The flag is cleared before the request is sent, so one resume produces exactly one
            // login request.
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
    /// Only a resume (value false) does anything here, and the request itself goes out from the
    /// next FixedUpdate rather than from this callback.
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
