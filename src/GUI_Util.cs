/*
 * Static helpers for hiding GUI objects and for ordering components by height. Each show/hide
 * helper returns early when given a null object.
 */
using UnityEngine;

public class GUI_Util : MonoBehaviour {


    /// <summary>
    /// Hides an object by moving it to local (5000, 3000) and keeping its z. Shows it by moving it
    /// to the local origin, so its earlier x and y are not restored.
    /// </summary>
    public static void Show_Hide_GUI(GameObject _g, bool _is_show)
    {
		
        if(_g == null)
            return;

        if (_is_show)
        {
            Vector3 p = _g.transform.localPosition;
            p.y = 0;
            p.x = 0;
            _g.transform.localPosition = p;
        }
        else
        {
            Vector3 p = _g.transform.localPosition;
            p.y = 3000;
            p. x = 5000;
            _g.transform.localPosition = p;
        }
    }

    public static void UISprite_ShowHide(GameObject _g, bool _is_show)
    {
        if (_g == null)
            return;

        UISprite uIsprite = _g.GetComponent<UISprite>();
        uIsprite.enabled = _is_show;

    }

    public static void Active_Hide_GUI(GameObject _g, bool _is_actvie)
    {
        if (_g == null)
            return;

        _g.SetActive(_is_actvie);
    }

    // value compare 
    public static int compare(MonoBehaviour x1, MonoBehaviour x2)
    {
        // Sorts higher world y first. For example, y 5 against y 2 returns −1.
        if (x1.transform.position.y > x2.transform.position.y)
        {
            return -1;
        }
        else if (x1.transform.position.y < x2.transform.position.y)
        {
            return 1;
        }

        return 0;
    }
}
