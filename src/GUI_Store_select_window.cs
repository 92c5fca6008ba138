/*
 * Switches the store between four panels (upgrade, character, item and ruby) so that exactly one
 * is active at a time. The four Sel methods are button entry points, and each forwards a fixed
 * enum value to SelectWindow. Awake registers the instance in the static shared field and opens
 * the upgrade panel first.
 */
using UnityEngine;

/// <summary>
/// GUI - store select window (상점 - 업그레이드, 캐릭터, 아이템, 루비 선택)
/// </summary>
public class GUI_Store_select_window : MonoBehaviour {
	public GameObject goStore_Upgrade;	
	public GameObject goStore_Character;
	public GameObject goStore_Item;
	public GameObject goStore_Ruby;
	
	/// <summary>
	/// Assigned in Awake, so the most recently awakened instance is the one held here.
	/// </summary>
	public static GUI_Store_select_window shared = null;
	
	// Use this for initialization
    void Awake()
    {
		shared = this;
        // Because this runs in Awake, the upgrade panel is already shown when the store opens,
        // before any button is pressed.
        SelUpgrade();
    }
	
	/// <summary>
	/// 업그레이드 - 선택 (Button)
	/// </summary>
	public void SelUpgrade() {
		SelectWindow(enSTORE_SEL_WINDOW.UPGRADE);
	}
	
	/// <summary>
	/// 캐릭터 - 선택 (Button)
	/// </summary>
	public void SelCharacter() {
		SelectWindow(enSTORE_SEL_WINDOW.CHARACTER);		
	}

	/// <summary>
	/// 아이템 - 선택 (Button)
	/// </summary>
	public void SelItem() {
		SelectWindow(enSTORE_SEL_WINDOW.ITEM);	
	}

	/// <summary>
	/// 루비 - 선택 (Button)
	/// </summary>
	public void SelRuby() {
		SelectWindow(enSTORE_SEL_WINDOW.RUBY);	
	}

	public void SelectWindow(enSTORE_SEL_WINDOW _sel_window) {
		// If any of the four panels is unassigned, the call changes nothing rather than switching
		// only some of them.
		if(goStore_Upgrade	!= null && 
		   goStore_Character != null &&
		   goStore_Item != null &&
		   goStore_Ruby != null) {
			// Each branch activates one panel and hides the other three; an enum value not listed
			// here leaves every panel as it was.
			if(_sel_window == enSTORE_SEL_WINDOW.UPGRADE) {
				GUI_Util.Active_Hide_GUI(goStore_Upgrade,	true);	
				GUI_Util.Active_Hide_GUI(goStore_Character,	false);
				GUI_Util.Active_Hide_GUI(goStore_Item,		false);
				GUI_Util.Active_Hide_GUI(goStore_Ruby,		false);
			} else if(_sel_window == enSTORE_SEL_WINDOW.CHARACTER) {
				GUI_Util.Active_Hide_GUI(goStore_Upgrade,	false);	
				GUI_Util.Active_Hide_GUI(goStore_Character,	true);
				GUI_Util.Active_Hide_GUI(goStore_Item,		false);
				GUI_Util.Active_Hide_GUI(goStore_Ruby,		false);
			} else if(_sel_window == enSTORE_SEL_WINDOW.ITEM) {
				GUI_Util.Active_Hide_GUI(goStore_Upgrade,	false);	
				GUI_Util.Active_Hide_GUI(goStore_Character,	false);
				GUI_Util.Active_Hide_GUI(goStore_Item,		true);
				GUI_Util.Active_Hide_GUI(goStore_Ruby,		false);
			} else  if(_sel_window == enSTORE_SEL_WINDOW.RUBY) {
				GUI_Util.Active_Hide_GUI(goStore_Upgrade,	false);	
				GUI_Util.Active_Hide_GUI(goStore_Character,	false);
				GUI_Util.Active_Hide_GUI(goStore_Item,		false);
				GUI_Util.Active_Hide_GUI(goStore_Ruby,		true);
			}
		}
	}
}
