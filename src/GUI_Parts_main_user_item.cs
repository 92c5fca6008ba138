/*
 * One row of the friend ranking list. Property setters store a friend's data and update the row's
 * sprites and labels as they go. The clover-send button is tinted white or gray by whether the
 * stored gift time has passed. GUI_System_user_ranking fills rows through these setters and
 * recycles them while scrolling, ordering them with the static compare. A click re-checks the
 * friend's message setting and the gift time before asking the ranking system to send a clover,
 * and otherwise explains why by popup.
 */
using UnityEngine;
using System.Collections;

public class GUI_Parts_main_user_item : MonoBehaviour {

	public UISprite compUserRanking;
	public UISprite compUserRanking_digit0;
	public UISprite compUserRanking_digit1;
	public UISprite compUserIcon;
	public UILabel	compUserRecord;
	public UILabel	compUserName;
	public NGUIHelper_Display_price compUserPoint;
	public UISprite compUserPointComma3;
	public UISprite compUserPointComma6;
	public GameObject btn_cloverSend;
	public UITexture compUserTexture;

	protected int m_user_ranking;
	protected string m_user_name;
	protected int m_user_record;
	protected int m_user_point;
	protected string m_user_friendismine;
	protected string m_user_friendmessage;
	protected string m_user_friendid;
	protected string m_user_friendmdn;
	protected Texture m_user_texture;
	protected ulong m_user_friendgameid;
	protected string m_user_friendname;
	protected uint m_clover_gift_time;

	protected bool m_is_check;
	/// <summary>
	/// Countdown in seconds until Update next re-checks the clover button tint.
	/// </summary>
	protected float m_f_check = 5f;

	public int UserRanking {
		get {
			return m_user_ranking;
		}
		set {
			// Ranks are clamped to 1..99. One to nine use the single sprite and larger ranks use
			// two digit sprites. Example: 42 puts digit_1 = 2 on digit0 and digit_10 = 4 on
			// digit1.
			m_user_ranking = Mathf.Clamp(value, 1, 99);
			if(m_user_ranking <= 9) {
				if(compUserRanking != null) {
					compUserRanking.enabled = true;
				}
				if(compUserRanking_digit0 != null) {
					compUserRanking_digit0.enabled = false;
				}
				if(compUserRanking_digit1 != null) {
					compUserRanking_digit1.enabled = false;
				}
				compUserRanking.spriteName = "ranking_clover_num_" + m_user_ranking;

			}
			else {
				if(compUserRanking != null) {
					compUserRanking.enabled = false;
				}
				if(compUserRanking_digit0 != null) {
					compUserRanking_digit0.enabled = true;
				}
				if(compUserRanking_digit1 != null) {
					compUserRanking_digit1.enabled = true;
				}
				int digit_1 = m_user_ranking % 10;
				int digit_10 = (m_user_ranking / 10) % 10;
								
				compUserRanking_digit0.spriteName = "ranking_clover_num_" + digit_1;
				compUserRanking_digit1.spriteName = "ranking_clover_num_" + digit_10;

			}


		}
	}
	public string UserName {
		get {
			return m_user_name;
		}
		set {
			m_user_name = value;
			compUserName.text = value;
		}
	}

	public int UserRecord {
		get {
			return m_user_record;
		}
		set {
			// Stores the value divided by 1000, truncated and clamped to 0..999, so 12,345 becomes
			// 12 and 1,500,000 becomes 999.
			m_user_record = Mathf.Clamp((int)(value * 0.001f), 0, 999);
			compUserRecord.text = m_user_record.ToString("N0");
		}
	}

	public int UserPoint {
		get {
			return m_user_point;
		}
		set {
			m_user_point = value;
			// Comma sprites appear above 999 and above 999,999: 1,234 shows only the first comma
			// and 1,234,567 shows both.
			if(value > 999 && compUserPointComma3 != null) {
				compUserPointComma3.enabled = true;
			}
			if(value > 999999 && compUserPointComma6 != null)
			{
				compUserPointComma6.enabled = true;
			}
			if(value <= 999 && compUserPointComma3 != null)
			{
				compUserPointComma3.enabled = false;
			}
			if(value <= 999999 && compUserPointComma6 != null)
			{
				compUserPointComma6.enabled = false;
			}
			compUserPoint.SetPrice(value);
		}
	}

	public string UserFriendIsMine {
		get {
			return m_user_friendismine;
		}
		set {
			m_user_friendismine = value;
			if(value.Equals("Y")) {
				btn_cloverSend.SetActive(false);
			}
			else {
				btn_cloverSend.SetActive(true);
			}
		}
	}

	public string UserFriendMessage {
		get {
			return m_user_friendmessage;
		}
		set {
			m_user_friendmessage = value;
			// Tints the button by the message setting. A later CloverGiftTime set or Update check
			// replaces this tint.
			if(value.Equals("Y")) {
				ShowButtonActive(true);
			}
			else {
				ShowButtonActive(false);
			}
		}
	}

	public string UserFriendId {
		get {
			return m_user_friendid;
		}
		set {
			m_user_friendid = value;
		}
	}

	public string UserFriendMDN {
		get {
			return m_user_friendmdn;
		}
		set {
			m_user_friendmdn = value;
		}
	}

	public Texture UserTexture {
		get {
			return m_user_texture;
		}
		set {
			if(value != null) {
				m_user_texture = value;
				if(compUserTexture != null) {
					compUserTexture.mainTexture = m_user_texture;
					// The texture is assigned while the widget is disabled, and the coroutine
					// below re-enables the widget one frame later.
					compUserTexture.enabled = false;
					StartCoroutine(disableDepthPass());
				}
			}
		}
	}

	IEnumerator disableDepthPass() 
	{
		yield return null;
		compUserTexture.enabled = true;
	}

	public ulong UserFriendGameID {
		set {
			m_user_friendgameid = value;
		}
		get {
			return m_user_friendgameid;
		}
	}

	public string UserFriendName {
		set {
			m_user_friendname = value;
		}
		get {
			return m_user_friendname;
		}
	}

	public uint CloverGiftTime {
		set {
			m_clover_gift_time = value;
			//체크해서 ShowButtonActive해줌
			if(check_able_to_send_clover()) {
				ShowButtonActive(true);
			}
			else {
				ShowButtonActive(false);
			}
		}
		get {
			return m_clover_gift_time;
		}
	}

	protected bool check_able_to_send_clover() {
		uint now_utc = GlobalData._GData.GetCurrUTC();
		// A gift time at or before the current UTC counts as sendable.
		if(m_clover_gift_time <= now_utc) {
			return true;
		}
		return false;
	}

	void Start () {
		
	}
	
	/// <summary>
	/// Only the tint changes; clicks still reach Btn_Click_CloverSend, which makes its own checks.
	/// </summary>
	public void ShowButtonActive(bool _is_active) {
		if (_is_active) {
			UISprite temp = btn_cloverSend.GetComponent<UISprite>();
			if (temp != null) {
				temp.color = Color.white;
			}
		}
		else {
			UISprite temp = btn_cloverSend.GetComponent<UISprite>();
			if (temp != null) {
				temp.color = Color.gray;
			}
		}
	}

	public void Btn_Click_CloverSend() {

		uint curr_sec = 	GlobalData._GData.GetCurrUTC();
		                   
		// Message refusal is checked first, so it wins over the time check.
		if (!m_user_friendmessage.Equals("Y")) {
			if(GUI_System_popup.shared != null) {
				GUI_System_popup.shared.PopupMsg = "친구가 메세지 수신거부 상태입니다.";
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
			}
		}else if(curr_sec > this.CloverGiftTime) {
			
			// Reached only when the current time is strictly past CloverGiftTime.
			if(GUI_System_user_ranking.shared != null) {
				GUI_System_user_ranking.shared.CloverSendBtnClick(m_user_friendgameid, m_user_friendname);
			}
		}
		else {
			if(GUI_System_popup.shared != null) {
				// This holds seconds, and the popup rounds them up to minutes: 130 seconds left
				// shows 3 minutes.
				uint minutes = CloverGiftTime - curr_sec;
				GUI_System_popup.shared.PopupMsg = "클로버를 보내기 위해서는 시간이 더 필요합니다. (" + Mathf.CeilToInt(minutes/60f) + " 분)";
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
			}
		}
	}

	/// <summary>
	/// Orders rows top to bottom, with a higher y sorting first.
	/// </summary>
	public static int compare(GUI_Parts_main_user_item x1, GUI_Parts_main_user_item x2) {
		if(x1.transform.position.y > x2.transform.position.y) {
			return -1;
		}
		else if(x1.transform.position.y < x2.transform.position.y) {
			return 1;
		}
		else {
			return 0;
		}
	}

	// Update is called once per frame
	void Update () {

		// Every five seconds the tint is recomputed, so a row turns white once its gift time
		// passes even without new data.
		m_f_check -= Time.deltaTime;
		if(m_f_check <= 0f) {
			m_f_check = 5f;
			if(check_able_to_send_clover()) {
				ShowButtonActive(true);
			}else {
				ShowButtonActive(false);
			}
		}

	}
}
