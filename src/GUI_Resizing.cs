/*
 * Sets the attached camera's aspect ratio to 0.5625, which is 9:16, when the component starts.
 */
using UnityEngine;

public class GUI_Resizing : MonoBehaviour {

    private float m_CacValueXX;
    private float m_CacValueYY;
    private float m_ScaleXX;
    private float m_ScaleYY;
    void Start()
    {
        Camera GUICam = GetComponent<Camera>();

        GUICam.aspect = 0.5625f;
    }

    void OnDestroy()
    {
    }
}
