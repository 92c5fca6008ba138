/*
 * Sets up and checks a profile edit screen built from UI widgets under the object named "Panel".
 * Start rescales those widgets from a 720x1280 reference layout to the current screen and wires
 * the close and confirm buttons. The confirm handler copies the nickname label and gender
 * checkboxes into m_NickNameStr and m_Gender, which OnGUI reads each time it runs to draw a status
 * message. FixedUpdate pumps the shared GlobalData network state, and OnApplicationPause arms a
 * re-login request that the next FixedUpdate sends.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using RenbeTra.NetworkLib.Network;
using RenbeTra.NetworkLib;

public class MyInfoEdit_GUI : MonoBehaviour {

	GameObject m_RootObj = null;
	/// <summary>
	/// Scratch values reused by every rescale step in Start; they carry nothing from one step to
	/// the next.
	/// </summary>
	float m_CacValueXX = 0;
	float m_CacValueYY = 0;
	/// <summary>
	/// Ratios of the current screen to the 720x1280 reference, set once in Start before any widget
	/// is touched.
	/// </summary>
	float m_ScaleXX = 0;
	float m_ScaleYY = 0;
	GameObject m_Btn_CloseBT = null;
	GameObject m_EditOKBT = null;
	UILabel m_E_NickNameEdit_LV = null;
	/// <summary>
	/// 0 means no gender chosen, 1 Man, 2 Woman; only Start and the confirm handler write it.
	/// </summary>
	int m_Gender = 0;
	UICheckbox m_CkboxObj_Man = null;
	UICheckbox m_CkboxObj_Woman = null;
	/// <summary>
	/// Stays empty until confirm copies the label text, and OnGUI draws nothing while it is empty.
	/// </summary>
	string m_NickNameStr = string.Empty;
	
	// Use this for initialization
	void Start () {
		// Example: on a 1080x1920 screen both ratios are 1.5, so a button at local scale (1,1) and
		// world position (100,-200) ends at scale (1.5,1.5) and position (150,-300).
		m_ScaleXX = Screen.width / 720.0f;
		m_ScaleYY = Screen.height / 1280.0f;

		m_RootObj = GameObject.Find("Panel");
		if(m_RootObj != null)
		{		
			UIButton[] __tmpObj = m_RootObj.GetComponentsInChildren<UIButton>();
			foreach(UIButton __newObj in __tmpObj)
			{	
				// The checkboxes are found in this loop because they carry a UIButton, so they are
				// also rescaled below like any other button.
				if(__newObj.gameObject.name == "Checkbox_Man")
				{
					m_CkboxObj_Man = (UICheckbox)__newObj.gameObject.GetComponent(typeof(UICheckbox));
				}

				if(__newObj.gameObject.name == "Checkbox_Woman")
				{
					m_CkboxObj_Woman = (UICheckbox)__newObj.gameObject.GetComponent(typeof(UICheckbox));
				}
				
				m_CacValueXX = __newObj.gameObject.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = __newObj.gameObject.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				__newObj.gameObject.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
				
				m_CacValueXX = __newObj.gameObject.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = __newObj.gameObject.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				// World z is forced to 0 for buttons, unlike labels, which keep their z.
				__newObj.gameObject.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
			}						
			
			UIImageButton[] __tmpObjB = m_RootObj.GetComponentsInChildren<UIImageButton>();
			foreach(UIImageButton __newObjB in __tmpObjB)
			{
				// Image buttons that also carry a UIButton were already rescaled in the first
				// loop; scaling them again would apply the ratio twice, e.g. 1.5 becoming 2.25.
				if(__newObjB.GetComponent<UIButton>() != null)
					continue;
				m_CacValueXX = __newObjB.gameObject.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = __newObjB.gameObject.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				__newObjB.gameObject.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
				
				m_CacValueXX = __newObjB.gameObject.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = __newObjB.gameObject.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				__newObjB.gameObject.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);				
			}
							
			UISprite[] __tmpObjC = m_RootObj.GetComponentsInChildren<UISprite>();
			foreach(UISprite __newObjC in __tmpObjC)
			{
				// Sprites with these three names keep both their scale and their position.
				if(( __newObjC.gameObject.name != "Background") &&
					(__newObjC.gameObject.name != "Checkmark") &&
					(__newObjC.gameObject.name != "MyLabel")
				)
				{
					m_CacValueXX = __newObjC.gameObject.transform.localScale.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					m_CacValueYY = __newObjC.gameObject.transform.localScale.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					__newObjC.gameObject.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
									
					// A sprite sitting at its parent's local origin is only rescaled; any other
					// sprite also has its world x and y multiplied by the ratios.
					if( (__newObjC.gameObject.transform.localPosition.x == 0) &&
						(__newObjC.gameObject.transform.localPosition.y == 0)
					)
					{
					}else{
						m_CacValueXX = __newObjC.gameObject.transform.position.x;
						m_CacValueXX = m_CacValueXX * m_ScaleXX;
						m_CacValueYY = __newObjC.gameObject.transform.position.y;
						m_CacValueYY = m_CacValueYY * m_ScaleYY;
						__newObjC.gameObject.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
					}
				}
				
			}		

			UILabel[] __tmpObjH = m_RootObj.GetComponentsInChildren<UILabel>();
			foreach(UILabel __newObjH in __tmpObjH)
			{
				// The nickname label is captured before the parent test, so it is found even when
				// nested deeper; only labels directly under Panel are rescaled.
				if(__newObjH.gameObject.name == "E_NickNameEdit")
				{
					m_E_NickNameEdit_LV = __newObjH;
				}
				
				if(__newObjH.gameObject.transform.parent.name != "Panel")
				{
					continue;
				}
				
				m_CacValueXX = __newObjH.gameObject.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = __newObjH.gameObject.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				__newObjH.gameObject.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
				
				m_CacValueXX = __newObjH.gameObject.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = __newObjH.gameObject.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				__newObjH.gameObject.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, __newObjH.gameObject.transform.position.z);
			}						
			
			Transform targetTransformA = m_RootObj.transform.FindChild("Btn_close");
			if(targetTransformA != null)
			{
				m_Btn_CloseBT = targetTransformA.gameObject;
			}
			
			// If the child is missing, no handler is wired and the button silently does nothing.
			if(m_Btn_CloseBT != null)
			{
				UIEventListener.Get(m_Btn_CloseBT).onClick += Btn_CloseClick;
            }
			
			Transform targetTransformB = m_RootObj.transform.FindChild("Btn_EditOK");
			if(targetTransformB != null)
			{
				m_EditOKBT = targetTransformB.gameObject;
			}
			
			if(m_EditOKBT != null)
			{
				UIEventListener.Get(m_EditOKBT).onClick += Btn_EditOKClick;
			}
			
			// This plane gets its scale adjusted but keeps its position, unlike the plane below.
			Transform targetTransformC = m_RootObj.transform.FindChild("E_MailLogInPlane");
			if(targetTransformC != null)
			{
				m_CacValueXX = targetTransformC.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = targetTransformC.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				targetTransformC.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
			}
			
			Transform targetTransformD = m_RootObj.transform.FindChild("Win_SkinLogInPlane");
			if(targetTransformD != null)
			{
				m_CacValueXX = targetTransformD.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = targetTransformD.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				targetTransformD.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

				m_CacValueXX = targetTransformD.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = targetTransformD.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				targetTransformD.position = new Vector3(m_CacValueXX, m_CacValueYY, targetTransformD.position.z);
			}
			
		}
		
		m_Gender = 0;
	}
	
	private void Btn_CloseClick(GameObject ubject)
	{	
	}
			
	private void Btn_EditOKClick(GameObject ubject)
	{	
		if(m_E_NickNameEdit_LV == null)
		{
			return;
		}
		
		// An empty label logs and returns, leaving the previous nickname and gender untouched.
		if(m_E_NickNameEdit_LV.text == string.Empty)
		{
			Debug.Log("Error");
			return;
		}
		
		
		// The text is stored before the character check, so a name containing an OtherLetter
		// character is still kept and OnGUI shows its error, while gender is not updated.
		m_NickNameStr = m_E_NickNameEdit_LV.text;		
		char[] charArray = m_NickNameStr.ToCharArray();
		
		foreach(char cc in charArray)
		{
			if(char.GetUnicodeCategory(cc) == System.Globalization.UnicodeCategory.OtherLetter)
			{
				return; 
			}
		}
			
		
		// Gender is reset on every confirm; Man wins if both boxes are checked, and if either
		// checkbox was not found it stays 0.
		m_Gender = 0;
		
		if(m_CkboxObj_Man != null && m_CkboxObj_Woman != null)
		{
			if(m_CkboxObj_Man.isChecked)
			{
				m_Gender = 1;		
				
			}else if(m_CkboxObj_Woman.isChecked)
			{	
				m_Gender = 2;			
			}
			
		}
	}

	
	/// <summary>
	/// Only the first failing check below draws its message: an OtherLetter character, then the one
	/// fixed name, then gender 0; if all pass, the nickname is drawn at y 20 and the gender at y
	/// 40.
	/// </summary>
	void OnGUI()
	{		
		if(m_NickNameStr == string.Empty)
		{
			return;
		}

		Rect rect = new Rect(10, 20, 512, 64);	

		char[] charArray = m_NickNameStr.ToCharArray();
		
		foreach(char cc in charArray)
		{
			if(char.GetUnicodeCategory(cc) == System.Globalization.UnicodeCategory.OtherLetter)
			{
				GUI.Label(rect, "별명은 영문과 숫자로 조합으로 입력해 주세요.");
				return; 
			}
		}
		
		if(m_NickNameStr == "aaaaaaaaaaaa")
		{
			GUI.Label(rect, "이미 존재하는 별명입니다.");
			return;
		}
		
		if(m_Gender == 0)
		{
			rect = new Rect(10, 40, 512, 64);		
			GUI.Label(rect, "성별을 선택하지 않으셨습니다.");
			
			return;
		}
		
		rect = new Rect(10, 20, 512, 64);		
		
		string __name = "NickName : "+m_NickNameStr;
		GUI.Label(rect, __name);
		
		rect = new Rect(10, 40, 512, 64);		
		
		string __gender = "Need Gender Check!";
		
		if(m_Gender == 1)//man
		{
			__gender = "Gender : Man";
			
		}else if(m_Gender == 2)
		{
			__gender = "Gender : Woman";
		}
		
		GUI.Label(rect, __gender);
	}
	
	void FixedUpdate()
	{
		// At most one queued packet is dispatched per fixed step, so a burst of five packets takes
		// five steps to drain; the cast expects every queued item to be a MakeResPacket.
		GlobalData._GData.CheckNetState();	
		
		if(GlobalData._GData.MsgQueue != null)
		{
			if(GlobalData._GData.MsgQueue.Count > 0)
			{
				MakeResPacket __sPacket = (MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
				GlobalData._GData.Dispatcher(__sPacket);
			}
		}
		
		if(GlobalData._GData.DoPause)
		{
			// The flag is cleared before the request is sent, so each resume triggers exactly one
			// login request.
			GlobalData._GData.DoPause = false;
			
			NeoInterface __neoInterface = NeoInterface.Instance;
			__neoInterface.GDMSLoginReq(GlobalData._GData.MyInfo);
		}
	}
    
	void OnApplicationQuit ()
	{
		if(GlobalData._GData.ServerAccess)
		{
		}
	}	
   
    void OnApplicationPause(bool value)
    {
    	// value is true when the app is pausing, which does nothing, and false when it resumes,
    	// which arms the re-login for FixedUpdate.
    	if(value)
    	{
    	}else{
			GlobalData._GData.DoPause = true;
    	}
    }		
}
