using UnityEngine;

/// <summary>
/// Loading overlay reachable through the static shared field; it holds the last instance to Awake.
/// </summary>
public class GUI_Loading_popup : MonoBehaviour {
    public static GUI_Loading_popup shared = null;

    void Awake()
    {
        shared = this;
    }//  fn Awake

    public void ShowHide_Loading(bool _is_show)
    {
        //  로딩되는건 모든 GUI 에서 처리되는 부분이라 따로 뺐어요~
        GUI_Util.Show_Hide_GUI(gameObject, _is_show);
    }
}//  class GUI_Loading_popup
