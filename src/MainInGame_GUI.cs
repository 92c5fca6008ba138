/*
 * Runs the in-game HUD on an NGUI panel. Awake finds the panel's buttons, sprites and labels by
 * name and rescales them from a 720 by 1280 layout to the current screen. It also wires the click
 * handlers and leaves the pause and result dialogs hidden. Other code then pushes numbers through
 * DisplayDistance, DisplayScore and DisplayDragonBall, which split each value into decimal digits,
 * pick digit sprites by name and recentre the digit group. MasterEvent and AttackCoolTimeEvent
 * only arm countdowns; Update measures real elapsed time each frame and passes it to
 * MasterEventUpdate and AttackCoolTimeUpdate, which show or hide the master sprites and refill the
 * cooldown mark.
 */
using UnityEngine;
using RenbeTra.NetworkLib;

public class MainInGame_GUI : MonoBehaviour {
    /// <summary>
    /// Set to this instance in Awake, so if several instances wake, the last one to wake is the one
    /// other code reaches through this field.
    /// </summary>
    public static MainInGame_GUI shared = null;
    private GameObject m_RootObj;
    /// <summary>
    /// Scratch values reused by every rescaling step in Awake; they hold no meaning between
    /// statements.
    /// </summary>
    private float m_CacValueXX;
    private float m_CacValueYY;
    /// <summary>
    /// Ratio of the screen size to the 720 by 1280 reference layout, per axis. For example, a 1080
    /// by 1920 screen gives 1.5 on both axes.
    /// </summary>
    private float m_ScaleXX;
    private float m_ScaleYY;
    private GameObject m_Btn_Pause = null;
    private GameObject m_Btn_Attack = null;
    private int m_PushCount;
    private GameObject m_DialogBox_Pause = null;
    private GameObject m_DialogBox_Result = null;
    private GameObject m_Btn_ResumeObj = null;
    private GameObject m_Btn_ReStart = null;
    private GameObject m_Btn_ExitGoMainMenu = null;
    private string m_EMailStr = string.Empty;
    private string m_PassWordStr = string.Empty;
    /// <summary>
    /// Holds the UISprite of each distance slot. It is rebuilt at the start of every
    /// DisplayDistance call. Slots 0 to 5 are digits from the ones place upward, and slot 6 is the
    /// unit marker.
    /// </summary>
    private UISprite[] m_DistDigitCom = null;
    private GameObject[] m_DistanceDigit = null;
    /// <summary>
    /// Maps a digit value 0 to 9 to the sprite name shown for that digit in the distance display.
    /// </summary>
    private string[] m_StrDigit = null;
    private GameObject m_DisplayCtrl = null;
    /// <summary>
    /// Never changed from zero. The distance, score and dragon ball control objects are reset to
    /// this position before each recentring, so offsets never pile up between calls.
    /// </summary>
    private Vector3 m_DistBasePos;
    private GameObject m_DistBackground = null;

    private string[] m_StrScore = null;
    private GameObject[] m_ScoreDigit = null;
    private GameObject m_ScoreCtrl = null;
    /// <summary>
    /// Scratch vector used to copy a local position, change only its x, and write it back.
    /// </summary>
    private Vector3 m_ForCacVec = Vector3.zero;
    /// <summary>
    /// Caches the six score slot sprites, refilled on every DisplayScore call; index 0 is the ones
    /// place.
    /// </summary>
    private UISprite[] m_CacScoreCom = new UISprite[6];

    private GameObject[] m_DragonBallDigit = null;
    private GameObject m_DBallCtrl = null;
    /// <summary>
    /// Caches the four dragon ball slot sprites, refilled on every DisplayDragonBall call; index 0
    /// is the ones place.
    /// </summary>
    private UISprite[] m_CacDBallCom = new UISprite[4];

    /// <summary>
    /// Index into m_MasterEventObj for the master sprite being shown. MasterEventUpdate acts only
    /// on values 0 to 2 and puts it back to 0 when the countdown ends.
    /// </summary>
    private int m_MasterState;
    private GameObject[] m_MasterEventObj = null;
    /// <summary>
    /// The start position is read from Master_Scold and the end position from Master_Fail during
    /// Awake. The end position is captured before Awake moves Master_Fail's x, so it keeps
    /// Master_Fail's original x.
    /// </summary>
    private Vector3 m_MasterObjStartPos = Vector3.zero;
    private Vector3 m_MasterObjEndPos = Vector3.zero;
    /// <summary>
    /// Seconds left in the current master event. Zero or less means idle, and MasterEvent refuses
    /// new events while this is above zero.
    /// </summary>
    private float m_EventCkTime = 0.0f;
    private float m_DrawEventTime = 1.0f;
    private float m_MasterMoveSpeed = 1000.0f;
    /// <summary>
    /// Cycles 0, 1, 2, 0 on each accepted MasterEvent call; the L debug key uses it to step through
    /// the three master sprites.
    /// </summary>
    private int a_AddTestState = 0;
    /// <summary>
    /// Real time of the previous Update, from Time.realtimeSinceStartup, so m_MyTimeDelta ignores
    /// Time.timeScale and keeps running while the game is time-scaled.
    /// </summary>
    protected double m_LastTime = 0.0f;
    protected float m_MyTimeDelta = 0.0f;

    private GameObject m_Attack_CTimeMark = null;
    /// <summary>
    /// Seconds of attack cooldown left, counted down from m_DrawAttackCool by the real-time delta;
    /// zero means ready.
    /// </summary>
    private float m_AttackCoolCkTime = 0.0f;
    private float m_DrawAttackCool = 0.8f;
    /// <summary>
    /// False from the moment a cooldown starts until AttackCoolTimeUpdate sees it expire; read
    /// through IsAttack.
    /// </summary>
    protected bool isAttack = true;   

    /// <summary>
    /// The values 0, 1 and 2 index m_MasterEventObj, whose slots Awake fills from the sprites named
    /// Master_Scold, Master_Good and Master_Fail. MAX equals the number of those slots.
    /// </summary>
    public enum enMASTER_STATE : int {
        RUN = 0,
        ECOURGE,
        FAIL,
        MAX
    }

    /// <summary>
    /// Builds the slot arrays and sprite-name tables, scales the panel to the screen, binds slots
    /// and buttons by object name, and then shows zero for score and dragon balls. Because
    /// everything is found by name, renaming an object in the scene silently leaves its slot null,
    /// and the display methods then return early.
    /// </summary>
    void Awake() {
        shared = this;
        m_DistanceDigit = new GameObject[7];
        m_DistDigitCom = new UISprite[7];
        m_DistBasePos = new Vector3(0.0f, 0.0f, 0.0f);
        for (int i = 0; i < 7; ++i) {
            m_DistanceDigit[i] = null;
            m_DistDigitCom[i] = null;
        }
        // The index is the digit. DisplayDistance writes m_StrDigit[d] into spriteName, so the
        // atlas must contain a sprite under each of these ten names.
        m_StrDigit = new string[10];
        m_StrDigit[0] = "Meter_0";
        m_StrDigit[1] = "Meter_1";
        m_StrDigit[2] = "Meter_2";
        m_StrDigit[3] = "Meter_3";
        m_StrDigit[4] = "Meter_4";
        m_StrDigit[5] = "Meter_5";
        m_StrDigit[6] = "Meter_6";
        m_StrDigit[7] = "Meter_7";
        m_StrDigit[8] = "Meter_8";
        m_StrDigit[9] = "Meter_9";
        m_DisplayCtrl = GameObject.Find("DisplayCtrl");

        m_ScoreDigit = new GameObject[6];
        for (int i = 0; i < 6; ++i) {
            m_ScoreDigit[i] = null;
        }
        m_StrScore = new string[10];
        m_StrScore[0] = "Score_0";
        m_StrScore[1] = "Score_1";
        m_StrScore[2] = "Score_2";
        m_StrScore[3] = "Score_3";
        m_StrScore[4] = "Score_4";
        m_StrScore[5] = "Score_5";
        m_StrScore[6] = "Score_6";
        m_StrScore[7] = "Score_7";
        m_StrScore[8] = "Score_8";
        m_StrScore[9] = "Score_9";
        m_ScoreCtrl = GameObject.Find("Score_Ctrl");

        m_DragonBallDigit = new GameObject[4];
        for (int i = 0; i < 4; ++i) {
            m_DragonBallDigit[i] = null;
        }
        m_DBallCtrl = GameObject.Find("DragonBall_Ctrl");


        m_MasterEventObj = new GameObject[3];
        for (int i = 0; i < 3; ++i) {
            m_MasterEventObj[i] = null;
        }
        // Integer screen size divided by a float reference gives a float ratio. Every scale and
        // position below is multiplied by these ratios exactly once per object found.
        m_ScaleXX = Screen.width / 720.0f;
        m_ScaleYY = Screen.height / 1280.0f;
        m_RootObj = GameObject.Find("Panel");
        // The dialogs are switched on before the scans below because GetComponentsInChildren skips
        // inactive objects by default. If the dialogs sit under the panel, their buttons and
        // sprites can only be found and scaled while the dialogs are active. They are switched off
        // again near the end of Awake.
        m_DialogBox_Pause = GameObject.Find("DialogBoxPause");
        if (m_DialogBox_Pause != null) {
            m_DialogBox_Pause.SetActive(true);
        }
        m_DialogBox_Result = GameObject.Find("DialogBoxResult");
        if (m_DialogBox_Result != null) {
            // Hands the result dialog object to a ResultDialogBox_GUI on this same GameObject, if
            // one is attached.
            ResultDialogBox_GUI ResultUI = GetComponent<ResultDialogBox_GUI>();
            if (ResultUI != null) {
                ResultUI.m_DialogBox_Result = m_DialogBox_Result;
            }
            m_DialogBox_Result.SetActive(true);
        }

        if (m_RootObj != null) {
            // Every UIButton under the panel is scaled. The three dialog buttons are also
            // remembered by name so that click handlers can be attached after the scans.
            UIButton[] ButtonArry = m_RootObj.GetComponentsInChildren<UIButton>();
            foreach (UIButton ButtonObj in ButtonArry) {
                if (ButtonObj.gameObject.name == "Btn_Resume") {
                    m_Btn_ResumeObj = ButtonObj.gameObject;
                }
                else if (ButtonObj.gameObject.name == "Btn_ReStart") {
                    m_Btn_ReStart = ButtonObj.gameObject;
                }
				else if(ButtonObj.gameObject.name == "Btn_ExitGoMainMenu") {
					m_Btn_ExitGoMainMenu = ButtonObj.gameObject;
				}
                // Local scale is multiplied per axis with z forced to 1. World position x and y
                // are multiplied while z is kept. With a 1.5 ratio, a button at (100, 200) moves
                // to (150, 300).
                m_CacValueXX = ButtonObj.transform.localScale.x;
                m_CacValueXX = m_CacValueXX * m_ScaleXX;
                m_CacValueYY = ButtonObj.transform.localScale.y;
                m_CacValueYY = m_CacValueYY * m_ScaleYY;
                ButtonObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
                m_CacValueXX = ButtonObj.transform.position.x;
                m_CacValueXX = m_CacValueXX * m_ScaleXX;
                m_CacValueYY = ButtonObj.transform.position.y;
                m_CacValueYY = m_CacValueYY * m_ScaleYY;
                ButtonObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, ButtonObj.transform.position.z);
            }
            // Image buttons are scaled the same way as buttons.
            UIImageButton[] ImgButtonArry = m_RootObj.GetComponentsInChildren<UIImageButton>();
            foreach (UIImageButton ImgButtonObj in ImgButtonArry) {
                // An object that carries both components was already scaled in the UIButton loop,
                // so it is skipped here to avoid scaling it twice.
                if (ImgButtonObj.GetComponent<UIButton>() != null)
                    continue;
                m_CacValueXX = ImgButtonObj.transform.localScale.x;
                m_CacValueXX = m_CacValueXX * m_ScaleXX;
                m_CacValueYY = ImgButtonObj.transform.localScale.y;
                m_CacValueYY = m_CacValueYY * m_ScaleYY;
                ImgButtonObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
                m_CacValueXX = ImgButtonObj.transform.position.x;
                m_CacValueXX = m_CacValueXX * m_ScaleXX;
                m_CacValueYY = ImgButtonObj.transform.position.y;
                m_CacValueYY = m_CacValueYY * m_ScaleYY;
                ImgButtonObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, ImgButtonObj.transform.position.z);
            }

            // Besides scaling, this pass binds the HUD slots by exact object name and hides the
            // digit and master sprites until a display method turns them on.
            UISprite[] SpriteArry = m_RootObj.GetComponentsInChildren<UISprite>();
            foreach (UISprite SpriteObj in SpriteArry) {
                // Sprites with these three names keep their authored scale and position.
                if ((SpriteObj.gameObject.name != "Background") &&
                    (SpriteObj.gameObject.name != "Checkmark") &&
                     (SpriteObj.gameObject.name != "MyLabel")) {
                    m_CacValueXX = SpriteObj.transform.localScale.x;
                    m_CacValueXX = m_CacValueXX * m_ScaleXX;
                    m_CacValueYY = SpriteObj.transform.localScale.y;
                    m_CacValueYY = m_CacValueYY * m_ScaleYY;
                    SpriteObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                    // A sprite sitting exactly on its parent's origin is scaled but not moved, so
                    // it stays on its parent.
                    if ((SpriteObj.transform.localPosition.x != 0.0f) ||
                        (SpriteObj.transform.localPosition.y != 0.0f)) {
                        m_CacValueXX = SpriteObj.transform.position.x;
                        m_CacValueXX = m_CacValueXX * m_ScaleXX;
                        m_CacValueYY = SpriteObj.transform.position.y;
                        m_CacValueYY = m_CacValueYY * m_ScaleYY;
                        SpriteObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, SpriteObj.transform.position.z);
                    }
                }
                // DigitPos_0 to DigitPos_5 fill distance slots ones to hundred-thousands, and
                // DisPlayMeter_m fills slot 6. These checks are independent ifs, so the sprites
                // are also scaled by the block above when their names are not excluded.
                if (SpriteObj.gameObject.name == "DigitPos_0") {
                    m_DistanceDigit[0] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DigitPos_1") {
                    m_DistanceDigit[1] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DigitPos_2") {
                    m_DistanceDigit[2] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DigitPos_3") {
                    m_DistanceDigit[3] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DigitPos_4") {
                    m_DistanceDigit[4] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DigitPos_5") {
                    m_DistanceDigit[5] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DisPlayMeter_m") {
                    m_DistanceDigit[6] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "Distance_Background") {
                    m_DistBackground = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "ScorePos_0") {
                    m_ScoreDigit[0] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "ScorePos_1") {
                    m_ScoreDigit[1] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "ScorePos_2") {
                    m_ScoreDigit[2] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "ScorePos_3") {
                    m_ScoreDigit[3] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "ScorePos_4") {
                    m_ScoreDigit[4] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "ScorePos_5") {
                    m_ScoreDigit[5] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DragonBallPos_0") {
                    m_DragonBallDigit[0] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DragonBallPos_1") {
                    m_DragonBallDigit[1] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DragonBallPos_2") {
                    m_DragonBallDigit[2] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "DragonBallPos_3") {
                    m_DragonBallDigit[3] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }

                // Master_Scold's local position becomes the start position used when a master
                // event ends.
                if (SpriteObj.gameObject.name == "Master_Scold") {
                    m_MasterEventObj[0] = SpriteObj.gameObject;
                    m_MasterObjStartPos = m_MasterEventObj[0].transform.localPosition; ;
                    SpriteObj.active = false;
                }
                if (SpriteObj.gameObject.name == "Master_Good") {
                    m_MasterEventObj[1] = SpriteObj.gameObject;
                    SpriteObj.active = false;
                }
                // Master_Fail's local position becomes the end position where the active master
                // sprite is drawn during an event.
                if (SpriteObj.gameObject.name == "Master_Fail") {
                    m_MasterEventObj[2] = SpriteObj.gameObject;
                    m_MasterObjEndPos = m_MasterEventObj[2].transform.localPosition; ;
                    SpriteObj.active = false;
                }
                // The cooldown mark is bound but, unlike the slots, left visible.
                if (SpriteObj.gameObject.name == "Attack_CoolTimeMark") {
                    m_Attack_CTimeMark = SpriteObj.gameObject;
                }
            }

            // Only labels whose direct parent is named Panel are rescaled; labels nested inside
            // buttons or other widgets are skipped.
            UILabel[] LabelArry = m_RootObj.GetComponentsInChildren<UILabel>();
            foreach (UILabel LabelObj in LabelArry) {
                if (LabelObj.transform.parent.name != "Panel") {
                    continue;
                }

                m_CacValueXX = LabelObj.transform.localScale.x;
                m_CacValueXX = m_CacValueXX * m_ScaleXX;
                m_CacValueYY = LabelObj.transform.localScale.y;
                m_CacValueYY = m_CacValueYY * m_ScaleYY;
                LabelObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                m_CacValueXX = LabelObj.transform.position.x;
                m_CacValueXX = m_CacValueXX * m_ScaleXX;
                m_CacValueYY = LabelObj.transform.position.y;
                m_CacValueYY = m_CacValueYY * m_ScaleYY;
                LabelObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, LabelObj.transform.position.z);
            }

            // FindChild looks only at direct children of the panel, so Btn_Attack and Btn_Pause
            // must sit directly under it.
            Transform Childtrans = m_RootObj.transform.FindChild("Btn_Attack");
            if (Childtrans != null) {
                m_Btn_Attack = Childtrans.gameObject;
            }

            if (m_Btn_Attack != null) {
                UIEventListener.Get(m_Btn_Attack).onClick += Btn_AttackClick;
            }

            Childtrans = m_RootObj.transform.FindChild("Btn_Pause");
            if (Childtrans != null) {
                m_Btn_Pause = Childtrans.gameObject;
            }
            if (m_Btn_Pause != null) {
                UIEventListener.Get(m_Btn_Pause).onClick += Btn_PauseClick;
            }
            if (m_Btn_ResumeObj != null) {
                UIEventListener.Get(m_Btn_ResumeObj).onClick += Btn_ResumeClick;
            }
            if (m_Btn_ReStart != null) {
                UIEventListener.Get(m_Btn_ReStart).onClick += Btn_ReStartClick;
            }
            if (m_Btn_ExitGoMainMenu != null) {
                UIEventListener.Get(m_Btn_ExitGoMainMenu).onClick += Btn_ExitGoMMClick;
            }
        }

        // Hidden here, after all scans have found and scaled their contents; the pause button
        // turns its dialog back on later.
        if (m_DialogBox_Pause != null) {
            m_DialogBox_Pause.SetActive(false);
        }

        if (m_DialogBox_Result != null) {
            m_DialogBox_Result.SetActive(false);
        }

        // Shows a single 0 in the score and dragon ball displays and hides the higher slots.
        DisplayScore(0);
        DisplayDragonBall(0);

        m_MasterState = 0;
        // Gives Master_Fail the same x as Master_Scold while keeping its own y and z. This runs
        // only when both were found.
        if ((m_MasterEventObj[0] != null) &&
            (m_MasterEventObj[2] != null)) {
            m_ForCacVec = m_MasterEventObj[2].transform.localPosition;
            m_ForCacVec.x = m_MasterEventObj[0].transform.localPosition.x;
            m_MasterEventObj[2].transform.localPosition = m_ForCacVec;
        }

        // Starting the clock here keeps the first Update's delta from measuring time since
        // application start. It still includes any gap between Awake and the first Update.
        m_LastTime = Time.realtimeSinceStartup;
        m_EventCkTime = 0.0f;
        m_AttackCoolCkTime = 0.0f;
    }

    /// <summary>
    /// Returns only the score and dragon ball displays to 0. The distance display, the master event
    /// and the attack cooldown are left as they are.
    /// </summary>
    public void Reset() {
        DisplayScore(0);
        DisplayDragonBall(0);
    }

    /// <summary>
    /// The pause dialog is only shown here; nothing in this class changes Time.timeScale.
    /// </summary>
    void Btn_PauseClick(GameObject ubject) {
        if (m_DialogBox_Pause != null) {
            m_DialogBox_Pause.SetActive(true);
        }
    }
    void Btn_ResumeClick(GameObject ubject) {
        if (m_DialogBox_Pause != null) {
            m_DialogBox_Pause.SetActive(false);
        }
    }

    /// <summary>
    /// Sends a rank-list request for the current player's info through the network singleton. This
    /// class does not handle the reply.
    /// </summary>
    void RequestRankList() {
        NeoInterface Net = NeoInterface.Instance;
        Net.GDMSRankListReq(GlobalData._GData.MyInfo);
    }

    /// <summary>
    /// In single play, reloads the stored single-player info and loads the SingleMainMenu scene.
    /// Otherwise it only sends the rank-list request.
    /// </summary>
    void Btn_ReStartClick(GameObject ubject) {
        if (GlobalData._GData.SinglePlay) {
            GlobalData._GData.LoadSingleInfo();
            Application.LoadLevel("SingleMainMenu");
        }
        else {
            RequestRankList();
        }
    }

	/// <summary>
	/// Does exactly what the restart button does in both modes.
	/// </summary>
	void Btn_ExitGoMMClick(GameObject ubject) {
        if (GlobalData._GData.SinglePlay) {
            GlobalData._GData.LoadSingleInfo();
            Application.LoadLevel("SingleMainMenu");
        }
        else {
            RequestRankList();
        }
	}
    void Btn_AttackClick(GameObject ubject) {

    }

    /// <summary>
    /// Runs once per frame. It computes the real-time delta first, then handles the debug keys,
    /// then advances both timers with that delta.
    /// </summary>
    void Update() {
        // For example, if the last frame was at 10.00 s and this one is at 10.02 s, the delta is
        // 0.02 s. The values are kept as double until this subtraction and cast to float only
        // afterwards.
        double timeNow = Time.realtimeSinceStartup;
        m_MyTimeDelta = (float)(timeNow - m_LastTime);
        m_LastTime = timeNow;

        // Debug keys: N, M and K push random values into the three displays (distance and score 0
        // to 999999, dragon balls 0 to 9999); L fires the next test master state; J starts an
        // attack cooldown.
        if (Input.GetKeyDown(KeyCode.N)) {
            int TestValue = Random.Range(0, 1000000);
            Debug.Log(TestValue);
            DisplayDistance(TestValue);
        }
        if (Input.GetKeyDown(KeyCode.M)) {
            int TestValue = Random.Range(0, 1000000);
            DisplayScore(TestValue);
        }
        if (Input.GetKeyDown(KeyCode.K)) {
            int TestValue = Random.Range(0, 10000);
            DisplayDragonBall(TestValue);
        }
        // Uses the cycling test index, so repeated presses step through Scold, Good and Fail. A
        // press made while an event is still running is ignored, and the index does not advance.
        if (Input.GetKeyDown(KeyCode.L)) {
            MasterEvent(a_AddTestState);
        }
        if (Input.GetKeyDown(KeyCode.J)) {
            AttackCoolTimeEvent();
        }
        // Both updates run every frame even when idle. Idle frames just hit their expired branches
        // and zero the timers again.
        MasterEventUpdate();
        AttackCoolTimeUpdate();
    }

    /// <summary>
    /// Shows a distance of up to six digits plus the unit marker for three seconds, centred around
    /// the marker. Every slot is hidden first and then only the needed slots are turned back on.
    /// The method returns early, leaving everything hidden except the background, if any slot
    /// object is missing.
    /// </summary>
    public void DisplayDistance(int a_Dist) {
        if (a_Dist < 0) {
            a_Dist = 0;
        }
        // Clamped into 0 to 999999 so that the six digit slots always suffice; for example,
        // 1234567 is shown as 999999.
        if (1000000 <= a_Dist) {
            a_Dist = 999999;
        }

        UISprite DistUSpr;
        int BeforeValue = 0;
        int[] CurDigit = new int[7];
        // Fetches each slot's UISprite afresh into m_DistDigitCom and hides it by both alpha 0 and
        // active = false.
        for (int Ctr = 0; Ctr < 7; ++Ctr) {
            CurDigit[Ctr] = 0;
            m_DistDigitCom[Ctr] = null;
            if (m_DistanceDigit[Ctr] != null) {
                DistUSpr = m_DistanceDigit[Ctr].GetComponent<UISprite>();
                m_DistDigitCom[Ctr] = DistUSpr;
                DistUSpr.color = new Color(
                        DistUSpr.color.r,
                        DistUSpr.color.g,
                        DistUSpr.color.b,
                        0
                 );
                DistUSpr.active = false;
            }
        }

        // The background is shown before the digit and slot checks, so it appears even when a
        // later check returns early.
        if (m_DistBackground != null) {
            DistUSpr = m_DistBackground.GetComponent<UISprite>();
            DistUSpr.active = true;
            DistUSpr.color = new Color(
                    DistUSpr.color.r,
                    DistUSpr.color.g,
                    DistUSpr.color.b,
                    1
                    );
        }

        // Splits the value into digits by division and subtraction, with CurDigit[0] as the ones
        // place. For 4072: CurDigit[3] = 4 and the running total is 4000; CurDigit[2] = 72 / 100 =
        // 0; CurDigit[1] = 72 / 10 = 7 and the total becomes 4070; CurDigit[0] = 2. Places above
        // the value's length stay 0.
        if (a_Dist < 10) {
            CurDigit[0] = a_Dist;
        }
        else if ((10 <= a_Dist) && (a_Dist < 100)) {
            CurDigit[1] = a_Dist / 10;
            BeforeValue = CurDigit[1] * 10;
            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((100 <= a_Dist) && (a_Dist < 1000)) {
            CurDigit[2] = a_Dist / 100;
            BeforeValue = CurDigit[2] * 100;

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((1000 <= a_Dist) && (a_Dist < 10000)) {
            CurDigit[3] = a_Dist / 1000;
            BeforeValue = CurDigit[3] * 1000;

            CurDigit[2] = (a_Dist - BeforeValue) / 100;
            BeforeValue = BeforeValue + (CurDigit[2] * 100);

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((10000 <= a_Dist) && (a_Dist < 100000)) {
            CurDigit[4] = a_Dist / 10000;
            BeforeValue = CurDigit[4] * 10000;

            CurDigit[3] = (a_Dist - BeforeValue) / 1000;
            BeforeValue = BeforeValue + (CurDigit[3] * 1000);

            CurDigit[2] = (a_Dist - BeforeValue) / 100;
            BeforeValue = BeforeValue + (CurDigit[2] * 100);

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((100000 <= a_Dist) && (a_Dist < 1000000)) {
            CurDigit[5] = a_Dist / 100000;
            BeforeValue = CurDigit[5] * 100000;

            CurDigit[4] = (a_Dist - BeforeValue) / 10000;
            BeforeValue = BeforeValue + (CurDigit[4] * 10000);

            CurDigit[3] = (a_Dist - BeforeValue) / 1000;
            BeforeValue = BeforeValue + (CurDigit[3] * 1000);

            CurDigit[2] = (a_Dist - BeforeValue) / 100;
            BeforeValue = BeforeValue + (CurDigit[2] * 100);

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        // Each digit must index the ten-entry name table; after the clamp and the splitting, every
        // digit already falls in 0 to 9.
        if ((CurDigit[0] < 0) || (10 <= CurDigit[0]))
            return;
        if ((CurDigit[1] < 0) || (10 <= CurDigit[1]))
            return;
        if ((CurDigit[2] < 0) || (10 <= CurDigit[2]))
            return;
        if ((CurDigit[3] < 0) || (10 <= CurDigit[3]))
            return;
        if ((CurDigit[4] < 0) || (10 <= CurDigit[4]))
            return;
        if ((CurDigit[5] < 0) || (10 <= CurDigit[5]))
            return;

        // All seven slot objects are needed. The unit slot 6 is also used for centring below.
        if ((m_DistanceDigit[0] == null) ||
           (m_DistanceDigit[1] == null) ||
           (m_DistanceDigit[2] == null) ||
           (m_DistanceDigit[3] == null) ||
           (m_DistanceDigit[4] == null) ||
           (m_DistanceDigit[5] == null) ||
           (m_DistanceDigit[6] == null))
            return;

        if ((m_DistDigitCom[0] == null) ||
             (m_DistDigitCom[1] == null) ||
             (m_DistDigitCom[2] == null) ||
             (m_DistDigitCom[3] == null) ||
             (m_DistDigitCom[4] == null) ||
             (m_DistDigitCom[5] == null)) {
            Debug.Log("Not Find DisitDigitCom");
            return;
        }
        // A slot is shown only when the value reaches its place, so there are no leading zeros:
        // 4072 lights slots 3 down to 0 and leaves slots 4 and 5 hidden.
        if (100000 <= a_Dist) {
            m_DistDigitCom[5].active = true;
            m_DistDigitCom[5].color = new Color(
                    m_DistDigitCom[5].color.r,
                    m_DistDigitCom[5].color.g,
                    m_DistDigitCom[5].color.b,
                    1
                    );
            m_DistDigitCom[5].spriteName = m_StrDigit[CurDigit[5]];
        }
        if (10000 <= a_Dist) {
            m_DistDigitCom[4].active = true;
            m_DistDigitCom[4].color = new Color(
                    m_DistDigitCom[4].color.r,
                    m_DistDigitCom[4].color.g,
                    m_DistDigitCom[4].color.b,
                    1
                    );
            m_DistDigitCom[4].spriteName = m_StrDigit[CurDigit[4]];
        }
        if (1000 <= a_Dist) {
            m_DistDigitCom[3].active = true;
            m_DistDigitCom[3].color = new Color(
                    m_DistDigitCom[3].color.r,
                    m_DistDigitCom[3].color.g,
                    m_DistDigitCom[3].color.b,
                    1
                    );
            m_DistDigitCom[3].spriteName = m_StrDigit[CurDigit[3]];
        }
        if (100 <= a_Dist) {
            m_DistDigitCom[2].active = true;
            m_DistDigitCom[2].color = new Color(
                    m_DistDigitCom[2].color.r,
                    m_DistDigitCom[2].color.g,
                    m_DistDigitCom[2].color.b,
                    1
                    );
            m_DistDigitCom[2].spriteName = m_StrDigit[CurDigit[2]];
        }
        if (10 <= a_Dist) {
            m_DistDigitCom[1].active = true;
            m_DistDigitCom[1].color = new Color(
                    m_DistDigitCom[1].color.r,
                    m_DistDigitCom[1].color.g,
                    m_DistDigitCom[1].color.b,
                    1
                    );
            m_DistDigitCom[1].spriteName = m_StrDigit[CurDigit[1]];
        }
        // Always true after the clamp, so the ones slot is shown for every value, including a
        // single 0.
        if (0 <= a_Dist) {
            m_DistDigitCom[0].active = true;
            m_DistDigitCom[0].color = new Color(
                  m_DistDigitCom[0].color.r,
                  m_DistDigitCom[0].color.g,
                  m_DistDigitCom[0].color.b,
                  1
                  );
            m_DistDigitCom[0].spriteName = m_StrDigit[CurDigit[0]];
        }
        // The unit marker is turned on for every value that passes the checks.
        m_DistDigitCom[6].active = true;
        m_DistDigitCom[6].color = new Color(
                        m_DistDigitCom[6].color.r,
                        m_DistDigitCom[6].color.g,
                        m_DistDigitCom[6].color.b,
                        1
                        );
        if (m_DisplayCtrl == null) {
            return;
        }
        // Starts from the base position each call, so each shift is absolute rather than added to
        // the previous one.
        m_DisplayCtrl.transform.localPosition = m_DistBasePos;
        // The midpoint between the unit marker and the highest digit slot, which is the centre
        // when all six digits show. Each shorter branch uses the midpoint between the marker and
        // the highest slot actually shown, and moves the control left by the difference.
        float DigitAddValue = (m_DistanceDigit[6].transform.localPosition.x + m_DistanceDigit[5].transform.localPosition.x) / 2.0f;
        // Example with the marker at x = 120, slot 5 at -80 and slot 0 at 80: the full midpoint is
        // 20 and the one-digit midpoint is 100, so the control moves to x = -80. Six-digit values
        // match no branch and stay at the base position.
        if (a_Dist < 10) {
            float DigitPos = (m_DistanceDigit[6].transform.localPosition.x + m_DistanceDigit[0].transform.localPosition.x) / 2.0f;
            float CacDiffValue = DigitPos - DigitAddValue;
            m_ForCacVec = m_DisplayCtrl.transform.localPosition;
            m_ForCacVec.x = m_DisplayCtrl.transform.localPosition.x - CacDiffValue;
            m_DisplayCtrl.transform.localPosition = m_ForCacVec;
        }
        else if ((10 <= a_Dist) && (a_Dist < 100)) {
            float DigitPos = (m_DistanceDigit[6].transform.localPosition.x + m_DistanceDigit[1].transform.localPosition.x) / 2.0f;
            float CacDiffValue = DigitPos - DigitAddValue;
            m_ForCacVec = m_DisplayCtrl.transform.localPosition;
            m_ForCacVec.x = m_DisplayCtrl.transform.localPosition.x - CacDiffValue;
            m_DisplayCtrl.transform.localPosition = m_ForCacVec;
        }
        else if ((100 <= a_Dist) && (a_Dist < 1000)) {
            float DigitPos = (m_DistanceDigit[6].transform.localPosition.x + m_DistanceDigit[2].transform.localPosition.x) / 2.0f;
            float CacDiffValue = DigitPos - DigitAddValue;
            m_ForCacVec = m_DisplayCtrl.transform.localPosition;
            m_ForCacVec.x = m_DisplayCtrl.transform.localPosition.x - CacDiffValue;
            m_DisplayCtrl.transform.localPosition = m_ForCacVec;
        }
        else if ((1000 <= a_Dist) && (a_Dist < 10000)) {
            float DigitPos = (m_DistanceDigit[6].transform.localPosition.x + m_DistanceDigit[3].transform.localPosition.x) / 2.0f;
            float CacDiffValue = DigitPos - DigitAddValue;
            m_ForCacVec = m_DisplayCtrl.transform.localPosition;
            m_ForCacVec.x = m_DisplayCtrl.transform.localPosition.x - CacDiffValue;
            m_DisplayCtrl.transform.localPosition = m_ForCacVec;
        }
        else if ((10000 <= a_Dist) && (a_Dist < 100000)) {
            float DigitPos = (m_DistanceDigit[6].transform.localPosition.x + m_DistanceDigit[4].transform.localPosition.x) / 2.0f;
            float CacDiffValue = DigitPos - DigitAddValue;
            m_ForCacVec = m_DisplayCtrl.transform.localPosition;
            m_ForCacVec.x = m_DisplayCtrl.transform.localPosition.x - CacDiffValue;
            m_DisplayCtrl.transform.localPosition = m_ForCacVec;
        }
        // Each call queues its own hide three seconds later, measured in scaled time. Hides queued
        // by earlier calls are not cancelled here.
        Invoke("HideDistanceDigit", 3.0f);
    }
    /// <summary>
    /// Hides every distance slot and the background by alpha 0 and active = false. This runs only
    /// through the Invoke above.
    /// </summary>
    void HideDistanceDigit() {
        UISprite DistUSpr;
        for (int Ctr = 0; Ctr < 7; ++Ctr) {
            if (m_DistanceDigit[Ctr] != null) {
                DistUSpr = m_DistanceDigit[Ctr].GetComponent<UISprite>();
                DistUSpr.color = new Color(
                        DistUSpr.color.r,
                        DistUSpr.color.g,
                        DistUSpr.color.b,
                        0
                 );
                DistUSpr.active = false;
            }
        }
        if (m_DistBackground != null) {
            DistUSpr = m_DistBackground.GetComponent<UISprite>();
            DistUSpr.color = new Color(
                    DistUSpr.color.r,
                    DistUSpr.color.g,
                    DistUSpr.color.b,
                    0
                    );
            DistUSpr.active = false;
        }
    }

    /// <summary>
    /// Shows a score of up to six digits with no leading zeros and partly recentres the group. The
    /// parameter keeps the name a_Dist even though it carries the score.
    /// </summary>
    public void DisplayScore(int a_Dist) {
        if (a_Dist < 0) {
            a_Dist = 0;
        }
        if (1000000 <= a_Dist) {
            a_Dist = 999999;
        }

        UISprite CacUSpr;
        int BeforeValue = 0;
        int[] CurDigit = new int[6];
        // After the clamp the value is non-negative, so the string length is its digit count: 352
        // gives 3.
        string StrDist = a_Dist.ToString();

        for (int Ctr = 0; Ctr < 6; ++Ctr) {
            CurDigit[Ctr] = 0;
            m_CacScoreCom[Ctr] = null;
            if (m_ScoreDigit[Ctr] != null) {
                CacUSpr = m_ScoreDigit[Ctr].GetComponent<UISprite>();
                m_CacScoreCom[Ctr] = CacUSpr;
                // Only slots at or beyond the digit count are hidden, here slots 3 to 5 for 352.
                // Lower slots stay as they were until the show branches below set them.
                if (StrDist.Length <= Ctr) {
                    CacUSpr.color = new Color(
                            CacUSpr.color.r,
                            CacUSpr.color.g,
                            CacUSpr.color.b,
                            0
                     );
                    CacUSpr.active = false;
                }
            }
        }
        // Same division and subtraction split as the distance display. For 352: CurDigit[2] = 3,
        // CurDigit[1] = 52 / 10 = 5, and CurDigit[0] = 2.
        if (a_Dist < 10) {
            CurDigit[0] = a_Dist;
        }
        else if ((10 <= a_Dist) && (a_Dist < 100)) {
            CurDigit[1] = a_Dist / 10;
            BeforeValue = CurDigit[1] * 10;
            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((100 <= a_Dist) && (a_Dist < 1000)) {
            CurDigit[2] = a_Dist / 100;
            BeforeValue = CurDigit[2] * 100;

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((1000 <= a_Dist) && (a_Dist < 10000)) {
            CurDigit[3] = a_Dist / 1000;
            BeforeValue = CurDigit[3] * 1000;

            CurDigit[2] = (a_Dist - BeforeValue) / 100;
            BeforeValue = BeforeValue + (CurDigit[2] * 100);

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((10000 <= a_Dist) && (a_Dist < 100000)) {
            CurDigit[4] = a_Dist / 10000;
            BeforeValue = CurDigit[4] * 10000;

            CurDigit[3] = (a_Dist - BeforeValue) / 1000;
            BeforeValue = BeforeValue + (CurDigit[3] * 1000);

            CurDigit[2] = (a_Dist - BeforeValue) / 100;
            BeforeValue = BeforeValue + (CurDigit[2] * 100);

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((100000 <= a_Dist) && (a_Dist < 1000000)) {
            CurDigit[5] = a_Dist / 100000;
            BeforeValue = CurDigit[5] * 100000;

            CurDigit[4] = (a_Dist - BeforeValue) / 10000;
            BeforeValue = BeforeValue + (CurDigit[4] * 10000);

            CurDigit[3] = (a_Dist - BeforeValue) / 1000;
            BeforeValue = BeforeValue + (CurDigit[3] * 1000);

            CurDigit[2] = (a_Dist - BeforeValue) / 100;
            BeforeValue = BeforeValue + (CurDigit[2] * 100);

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        if ((CurDigit[0] < 0) || (10 <= CurDigit[0]))
            return;
        if ((CurDigit[1] < 0) || (10 <= CurDigit[1]))
            return;
        if ((CurDigit[2] < 0) || (10 <= CurDigit[2]))
            return;
        if ((CurDigit[3] < 0) || (10 <= CurDigit[3]))
            return;
        if ((CurDigit[4] < 0) || (10 <= CurDigit[4]))
            return;
        if ((CurDigit[5] < 0) || (10 <= CurDigit[5]))
            return;

        // Requires all six slot objects; a missing one logs and leaves the display as it was.
        if ((m_ScoreDigit[0] == null) ||
           (m_ScoreDigit[1] == null) ||
           (m_ScoreDigit[2] == null) ||
           (m_ScoreDigit[3] == null) ||
           (m_ScoreDigit[4] == null) ||
           (m_ScoreDigit[5] == null)) {
            Debug.Log("Not Find ScoreDigit");
            return;
        }

        if ((m_CacScoreCom[0] == null) ||
             (m_CacScoreCom[1] == null) ||
             (m_CacScoreCom[2] == null) ||
             (m_CacScoreCom[3] == null) ||
             (m_CacScoreCom[4] == null) ||
             (m_CacScoreCom[5] == null)) {
            Debug.Log("Not Find SDigitCom");
            return;
        }
        // Each slot turns on only when the value reaches its place; every slot uses the Score_
        // sprite names.
        if (100000 <= a_Dist) {
            m_CacScoreCom[5].active = true;
            m_CacScoreCom[5].color = new Color(
                    m_CacScoreCom[5].color.r,
                    m_CacScoreCom[5].color.g,
                    m_CacScoreCom[5].color.b,
                    1
                    );
            m_CacScoreCom[5].spriteName = m_StrScore[CurDigit[5]];
        }
        if (10000 <= a_Dist) {
            m_CacScoreCom[4].active = true;
            m_CacScoreCom[4].color = new Color(
                    m_CacScoreCom[4].color.r,
                    m_CacScoreCom[4].color.g,
                    m_CacScoreCom[4].color.b,
                    1
                    );
            m_CacScoreCom[4].spriteName = m_StrScore[CurDigit[4]];
        }
        if (1000 <= a_Dist) {
            m_CacScoreCom[3].active = true;
            m_CacScoreCom[3].color = new Color(
                    m_CacScoreCom[3].color.r,
                    m_CacScoreCom[3].color.g,
                    m_CacScoreCom[3].color.b,
                    1
                    );
            m_CacScoreCom[3].spriteName = m_StrScore[CurDigit[3]];
        }
        if (100 <= a_Dist) {
            m_CacScoreCom[2].active = true;
            m_CacScoreCom[2].color = new Color(
                    m_CacScoreCom[2].color.r,
                    m_CacScoreCom[2].color.g,
                    m_CacScoreCom[2].color.b,
                    1
                    );
            m_CacScoreCom[2].spriteName = m_StrScore[CurDigit[2]];
        }
        if (10 <= a_Dist) {
            m_CacScoreCom[1].active = true;
            m_CacScoreCom[1].color = new Color(
                    m_CacScoreCom[1].color.r,
                    m_CacScoreCom[1].color.g,
                    m_CacScoreCom[1].color.b,
                    1
                    );
            m_CacScoreCom[1].spriteName = m_StrScore[CurDigit[1]];
        }
        if (0 <= a_Dist) {
            m_CacScoreCom[0].active = true;
            m_CacScoreCom[0].color = new Color(
                  m_CacScoreCom[0].color.r,
                  m_CacScoreCom[0].color.g,
                  m_CacScoreCom[0].color.b,
                  1
                  );
            m_CacScoreCom[0].spriteName = m_StrScore[CurDigit[0]];
        }
        // Recentring is skipped without the Score_Ctrl object. Six-digit values match no branch
        // and stay at the base position.
        if (m_ScoreCtrl != null) {
            m_ScoreCtrl.transform.localPosition = m_DistBasePos;
            float DigitAddValue = (m_ScoreDigit[0].transform.localPosition.x + m_ScoreDigit[5].transform.localPosition.x) / 2.0f;
            if (a_Dist < 10) {
                float CacDiffValue = (m_ScoreDigit[0].transform.localPosition.x) - DigitAddValue;
                m_ForCacVec = m_ScoreCtrl.transform.localPosition;
                // Only 30 percent of the centring offset is applied. With slot 0 at x = 100 and
                // slot 5 at -100, the midpoint is 0; a score of 7 gives an offset of 100, so x =
                // (0 - 100) * 0.3 = -30.
                m_ForCacVec.x = (m_ScoreCtrl.transform.localPosition.x - CacDiffValue) * 0.3f;
                m_ScoreCtrl.transform.localPosition = m_ForCacVec;
            }
            else if ((10 <= a_Dist) && (a_Dist < 100)) {
                // For two digits the centre is the midpoint of slots 0 and 1. With slot 1 at 60,
                // that is 80, so x = (0 - 80) * 0.3 = -24.
                float DigitPos = (m_ScoreDigit[0].transform.localPosition.x + m_ScoreDigit[1].transform.localPosition.x) / 2.0f;
                float CacDiffValue = DigitPos - DigitAddValue;
                m_ForCacVec = m_ScoreCtrl.transform.localPosition;
                m_ForCacVec.x = (m_ScoreCtrl.transform.localPosition.x - CacDiffValue) * 0.3f;
                m_ScoreCtrl.transform.localPosition = m_ForCacVec;
            }
            else if ((100 <= a_Dist) && (a_Dist < 1000)) {
                float DigitPos = (m_ScoreDigit[0].transform.localPosition.x + m_ScoreDigit[2].transform.localPosition.x) / 2.0f;
                float CacDiffValue = DigitPos - DigitAddValue;
                m_ForCacVec = m_ScoreCtrl.transform.localPosition;
                m_ForCacVec.x = (m_ScoreCtrl.transform.localPosition.x - CacDiffValue) * 0.3f;
                m_ScoreCtrl.transform.localPosition = m_ForCacVec;
            }
            else if ((1000 <= a_Dist) && (a_Dist < 10000)) {
                float DigitPos = (m_ScoreDigit[0].transform.localPosition.x + m_ScoreDigit[3].transform.localPosition.x) / 2.0f;
                float CacDiffValue = DigitPos - DigitAddValue;
                m_ForCacVec = m_ScoreCtrl.transform.localPosition;
                m_ForCacVec.x = (m_ScoreCtrl.transform.localPosition.x - CacDiffValue) * 0.3f;
                m_ScoreCtrl.transform.localPosition = m_ForCacVec;
            }
            else if ((10000 <= a_Dist) && (a_Dist < 100000)) {
                float DigitPos = (m_ScoreDigit[0].transform.localPosition.x + m_ScoreDigit[4].transform.localPosition.x) / 2.0f;
                float CacDiffValue = DigitPos - DigitAddValue;
                m_ForCacVec = m_ScoreCtrl.transform.localPosition;
                m_ForCacVec.x = (m_ScoreCtrl.transform.localPosition.x - CacDiffValue) * 0.3f;
                m_ScoreCtrl.transform.localPosition = m_ForCacVec;
            }
        }
    }

    /// <summary>
    /// Shows a dragon ball count of up to four digits, using the same digit split and leading-zero
    /// rule as the score, and recentres the group.
    /// </summary>
    public void DisplayDragonBall(int a_Dist) {
        if (a_Dist < 0) {
            a_Dist = 0;
        }
        // Clamped into 0 to 9999 to fit the four slots; for example, 12000 is shown as 9999.
        if (10000 <= a_Dist) {
            a_Dist = 9999;
        }

        UISprite CacUSpr;
        int BeforeValue = 0;
        int[] CurDigit = new int[4];
        string StrDist = a_Dist.ToString();

        for (int Ctr = 0; Ctr < 4; ++Ctr) {
            CurDigit[Ctr] = 0;
            m_CacDBallCom[Ctr] = null;
            if (m_DragonBallDigit[Ctr] != null) {
                CacUSpr = m_DragonBallDigit[Ctr].GetComponent<UISprite>();
                m_CacDBallCom[Ctr] = CacUSpr;
                if (StrDist.Length <= Ctr) {
                    CacUSpr.color = new Color(
                            CacUSpr.color.r,
                            CacUSpr.color.g,
                            CacUSpr.color.b,
                            0
                     );
                    CacUSpr.active = false;
                }
            }
        }
        if (a_Dist < 10) {
            CurDigit[0] = a_Dist;
        }
        else if ((10 <= a_Dist) && (a_Dist < 100)) {
            CurDigit[1] = a_Dist / 10;
            BeforeValue = CurDigit[1] * 10;
            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((100 <= a_Dist) && (a_Dist < 1000)) {
            CurDigit[2] = a_Dist / 100;
            BeforeValue = CurDigit[2] * 100;

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        else if ((1000 <= a_Dist) && (a_Dist < 10000)) {
            CurDigit[3] = a_Dist / 1000;
            BeforeValue = CurDigit[3] * 1000;

            CurDigit[2] = (a_Dist - BeforeValue) / 100;
            BeforeValue = BeforeValue + (CurDigit[2] * 100);

            CurDigit[1] = (a_Dist - BeforeValue) / 10;
            BeforeValue = BeforeValue + (CurDigit[1] * 10);

            CurDigit[0] = a_Dist - BeforeValue;
        }
        if ((CurDigit[0] < 0) || (10 <= CurDigit[0]))
            return;
        if ((CurDigit[1] < 0) || (10 <= CurDigit[1]))
            return;
        if ((CurDigit[2] < 0) || (10 <= CurDigit[2]))
            return;
        if ((CurDigit[3] < 0) || (10 <= CurDigit[3]))
            return;

        if ((m_DragonBallDigit[0] == null) ||
           (m_DragonBallDigit[1] == null) ||
           (m_DragonBallDigit[2] == null) ||
           (m_DragonBallDigit[3] == null)) {
            Debug.Log("Not Find ScoreDigit");
            return;
        }

        if ((m_CacDBallCom[0] == null) ||
             (m_CacDBallCom[1] == null) ||
             (m_CacDBallCom[2] == null) ||
             (m_CacDBallCom[3] == null)) {
            Debug.Log("Not Find SDigitCom");
            return;
        }
        if (1000 <= a_Dist) {
            m_CacDBallCom[3].active = true;
            m_CacDBallCom[3].color = new Color(
                    m_CacDBallCom[3].color.r,
                    m_CacDBallCom[3].color.g,
                    m_CacDBallCom[3].color.b,
                    1
                    );
            // Uses the score sprite names, so the dragon ball digits look the same as the score
            // digits.
            m_CacDBallCom[3].spriteName = m_StrScore[CurDigit[3]];
        }
        if (100 <= a_Dist) {
            m_CacDBallCom[2].active = true;
            m_CacDBallCom[2].color = new Color(
                    m_CacDBallCom[2].color.r,
                    m_CacDBallCom[2].color.g,
                    m_CacDBallCom[2].color.b,
                    1
                    );
            m_CacDBallCom[2].spriteName = m_StrScore[CurDigit[2]];
        }
        if (10 <= a_Dist) {
            m_CacDBallCom[1].active = true;
            m_CacDBallCom[1].color = new Color(
                    m_CacDBallCom[1].color.r,
                    m_CacDBallCom[1].color.g,
                    m_CacDBallCom[1].color.b,
                    1
                    );
            m_CacDBallCom[1].spriteName = m_StrScore[CurDigit[1]];
        }
        if (0 <= a_Dist) {
            m_CacDBallCom[0].active = true;
            m_CacDBallCom[0].color = new Color(
                  m_CacDBallCom[0].color.r,
                  m_CacDBallCom[0].color.g,
                  m_CacDBallCom[0].color.b,
                  1
                  );
            m_CacDBallCom[0].spriteName = m_StrScore[CurDigit[0]];
        }
        // The full-width reference here is the midpoint of slots 0 and 3. Four-digit counts match
        // no branch and stay at the base position.
        if (m_DBallCtrl != null) {
            m_DBallCtrl.transform.localPosition = m_DistBasePos;
            float DigitAddValue = (m_DragonBallDigit[0].transform.localPosition.x + m_DragonBallDigit[3].transform.localPosition.x) / 2.0f;
            if (a_Dist < 10) {
                float CacDiffValue = (m_DragonBallDigit[0].transform.localPosition.x) - DigitAddValue;
                m_ForCacVec = m_DBallCtrl.transform.localPosition;
                // A single digit applies half of the offset, while two and three digits apply 30
                // percent. The same offset therefore moves the group further for one digit than
                // for two.
                m_ForCacVec.x = (m_DBallCtrl.transform.localPosition.x - CacDiffValue) * 0.5f;
                m_DBallCtrl.transform.localPosition = m_ForCacVec;
            }
            else if ((10 <= a_Dist) && (a_Dist < 100)) {
                float DigitPos = (m_DragonBallDigit[0].transform.localPosition.x + m_DragonBallDigit[1].transform.localPosition.x) / 2.0f;
                float CacDiffValue = DigitPos - DigitAddValue;
                m_ForCacVec = m_DBallCtrl.transform.localPosition;
                m_ForCacVec.x = (m_DBallCtrl.transform.localPosition.x - CacDiffValue) * 0.3f;
                m_DBallCtrl.transform.localPosition = m_ForCacVec;
            }
            else if ((100 <= a_Dist) && (a_Dist < 1000)) {
                float DigitPos = (m_DragonBallDigit[0].transform.localPosition.x + m_DragonBallDigit[2].transform.localPosition.x) / 2.0f;
                float CacDiffValue = DigitPos - DigitAddValue;
                m_ForCacVec = m_DBallCtrl.transform.localPosition;
                m_ForCacVec.x = (m_DBallCtrl.transform.localPosition.x - CacDiffValue) * 0.3f;
                m_DBallCtrl.transform.localPosition = m_ForCacVec;
            }
        }
    }

    /// <summary>
    /// Forwards to the int overload using the enum's underlying value.
    /// </summary>
    public void MasterEvent(enMASTER_STATE _state) {
        MasterEvent((int)_state);
    }

    /// <summary>
    /// Starts a master event that lasts m_DrawEventTime seconds of real time. Any int is accepted,
    /// but MasterEventUpdate shows nothing for values outside 0 to 2 and resets them when the timer
    /// runs out.
    /// </summary>
    public void MasterEvent(int a_State) {
        // A call made while an event is still counting down is ignored completely, including the
        // test-index advance below.
        if (0.0f < m_EventCkTime) {
            return;
        }

        m_MasterState = a_State;
        m_EventCkTime = m_DrawEventTime;

        // Advances the debug key's index 0, 1, 2, 0 on every accepted event, whether the event
        // came from the key or from game code.
        ++a_AddTestState;
        if (2 < a_AddTestState) {
            a_AddTestState = 0;
        }
    }
    /// <summary>
    /// Each frame, counts the event timer down by the real-time delta. While time remains, the
    /// chosen master sprite is placed at the end position and made visible. When it runs out, the
    /// sprite may be sent back to the start position and hidden. Nothing happens unless all three
    /// master sprites were found.
    /// </summary>
    void MasterEventUpdate() {
        if ((m_MasterEventObj[0] == null) ||
            (m_MasterEventObj[1] == null) ||
            (m_MasterEventObj[2] == null))
            return;

        float CacValue = m_EventCkTime;

        // Idle frames take this below zero as well, which sends them into the expiry branch; that
        // branch puts the timer back to 0.
        m_EventCkTime -= m_MyTimeDelta;

        UISprite EvnObjSP = null;
        // Runs on the frame the timer reaches zero and on every idle frame after it.
        if (m_EventCkTime <= 0.0f) {
            if ((0 <= m_MasterState) && (m_MasterState <= 2)) {
                // The sprite is reset and hidden only when its x is less than the start position's
                // x. If its x is at or beyond the start x, it is neither moved back nor hidden
                // here.
                if (m_MasterEventObj[m_MasterState].transform.localPosition.x < m_MasterObjStartPos.x) {
                    EvnObjSP = m_MasterEventObj[m_MasterState].GetComponent<UISprite>();

                    m_MasterEventObj[m_MasterState].transform.localPosition = m_MasterObjStartPos;

                    EvnObjSP.color = new Color(
                            EvnObjSP.color.r,
                            EvnObjSP.color.g,
                            EvnObjSP.color.b,
                            0
                    );
                    EvnObjSP.active = false;
                }
            }
            // Clears the state to 0 and the timer to 0, so the next MasterEvent call is accepted.
            m_MasterState = 0;
            m_EventCkTime = 0.0f;
            return;
        }

        // An out-of-range state is kept until the timer expires but never drawn.
        if ((m_MasterState < 0) || (2 < m_MasterState))
            return;

        // Repeated every frame while the timer runs, so the sprite stays at the end position at
        // full alpha even if other code moves or fades it.
        EvnObjSP = m_MasterEventObj[m_MasterState].GetComponent<UISprite>();
        EvnObjSP.active = true;
        m_MasterEventObj[m_MasterState].transform.localPosition = m_MasterObjEndPos;
        EvnObjSP.color = new Color(
                EvnObjSP.color.r,
                EvnObjSP.color.g,
                EvnObjSP.color.b,
                1
        );
    }

    /// <summary>
    /// Starts an attack cooldown of m_DrawAttackCool seconds. It empties the fill of the cooldown
    /// mark and clears isAttack. The call is ignored without the mark or while a cooldown is
    /// already running.
    /// </summary>
    public void AttackCoolTimeEvent() {
        if (m_Attack_CTimeMark == null) {
            return;
        }
        if (0.0f < m_AttackCoolCkTime) {
            return;
        }
        // Arming the timer here makes the guard above reject further calls until
        // AttackCoolTimeUpdate brings it back to zero.
        m_AttackCoolCkTime = m_DrawAttackCool;
        UIFilledSprite CoolSprite = m_Attack_CTimeMark.GetComponent<UIFilledSprite>();
        CoolSprite.fillAmount = 0.0f;
        isAttack = false;
    }

	/// <summary>
	/// Read-only view of isAttack; true unless a cooldown is running.
	/// </summary>
	public bool IsAttack {
		get { return isAttack; }
	}

    /// <summary>
    /// Refills the cooldown mark in proportion to elapsed real time and sets the ready flag again
    /// when the cooldown ends. Without the mark it does nothing, and isAttack then keeps its last
    /// value.
    /// </summary>
    void AttackCoolTimeUpdate() {
        if (m_Attack_CTimeMark == null) {
            return;
        }
        m_AttackCoolCkTime -= m_MyTimeDelta;
        UIFilledSprite CoolSprite = null;
        // On expiry, fill and readiness are restored only if the fill is below 1. On idle frames
        // the fill is already full, so this step changes nothing.
        if (m_AttackCoolCkTime <= 0.0f) {
            CoolSprite = m_Attack_CTimeMark.GetComponent<UIFilledSprite>();
            if (CoolSprite.fillAmount < 1.0f) {
                CoolSprite.fillAmount = 1.0f;
                isAttack = true;
            }
            m_AttackCoolCkTime = 0.0f;
            return;
        }
        CoolSprite = m_Attack_CTimeMark.GetComponent<UIFilledSprite>();
        // The fill is the fraction of the cooldown already elapsed. With 0.2 s left of 0.8, it is
        // (0.8 - 0.2) / 0.8 = 0.75.
        CoolSprite.fillAmount = (m_DrawAttackCool - m_AttackCoolCkTime) / m_DrawAttackCool;
    }

    public void GameOver() {

    }

}
