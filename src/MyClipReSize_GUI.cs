/*
 * Rescales the clipping rectangle of the UIPanel on this object from the 720x1280 reference to the
 * real screen, multiplying centre x and width by the width ratio and centre y and height by the
 * height ratio.
 */
using UnityEngine;


public class MyClipReSize_GUI : MonoBehaviour
{
	private GameObject m_RootObj;
	private float m_CacValueXX;
	private float m_CacValueYY;
	private float m_CacSizeXX;
	private float m_CacSizeYY;

	private float m_ScaleXX;
	private float m_ScaleYY;

	void Start()
	{
		m_ScaleXX = (float)Screen.width / 720.0f;
		m_ScaleYY = (float)Screen.height / 1280.0f;
		
		m_RootObj = gameObject;
		
		if(m_RootObj != null)
		{
			UIPanel ThePanel = m_RootObj.GetComponent<UIPanel>();
			
			m_CacValueXX = ThePanel.clipRange.x;
			m_CacValueXX = m_CacValueXX * m_ScaleXX;
			
			m_CacValueYY = ThePanel.clipRange.y;
			m_CacValueYY = m_CacValueYY * m_ScaleYY;
			
			m_CacSizeXX = ThePanel.clipRange.z;
			m_CacSizeXX = m_CacSizeXX * m_ScaleXX;
			
			m_CacSizeYY = ThePanel.clipRange.w;
			m_CacSizeYY = m_CacSizeYY * m_ScaleYY;
			
			// clipRange holds centre x, centre y, width and height.
			ThePanel.clipRange = new Vector4(m_CacValueXX, m_CacValueYY, m_CacSizeXX, m_CacSizeYY);
		}
	}
	
	// Update is called once per frame
	void Update()
	{

	}
}
