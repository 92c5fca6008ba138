using UnityEngine;

public class TStoreAndroidLib : MonoBehaviour
{
	/// <summary>
	/// Last instance to wake up; purchase callbacks are sent to this object by name from the
	/// plugin.
	/// </summary>
	public static TStoreAndroidLib shared = null;

	// TStore Billing Server & Product 정보
	public string APP_ID;
	public string P_ID;
	public string BP_IP;
	public string ITEM;
	public int		BP_PORT;

	void Awake()
	{
		shared = this;
	}

	// Use this for initialization
	void Start ()
	{
		InitIAP ();
	}

	/// <summary>
	/// Each call looks up the current Unity Android activity and invokes a Java method on it by
	/// name; the names must match the plugin exactly.
	/// </summary>
	private void InitIAP()
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj.Call("initIAP",APP_ID,P_ID,BP_IP,BP_PORT);
	}

	public void popPurchaseDlg ( string item )
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj.Call("_popPurchaseDlg", item);
	}
	public void sendItemAuth ( string item )
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj.Call("_sendItemAuth", item);
	}
	public void sendItemWholeAuth ()
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj.Call("_sendItemWholeAuth");
	}
	public void sendItemUse ( string item )
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj.Call("_sendItemUse", item);
	}

	// Call native plug-in.
	// android Callback 참고. Anywhere -> plugin to c#. ( c#-> PlugIn -> same action to c#)

	// Callback from a plugin's business logic processing result.
	// When the customer purchases
	public void OnItemPurchaseComplete(string item)
	{
		// Throws if the ruby screen has no shared instance when the purchase completes.
		GUI_System_ruby.shared.SetRubyBuyData( item );
	}

	// Callback from a plugin's business logic processing result.
	// When customer purchases the customer cancels. Failed or canceled.
	public void OnItemPurchaseCancel(string item)
	{
	}
}
