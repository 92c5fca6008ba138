/*
 * Rescales its own GameObject once in Start from a 720x1280 reference to the current screen,
 * multiplying local scale and world x/y by the width and height ratios while keeping z.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;

public class MyScrollCtrl_GUI : MonoBehaviour {

	GameObject m_RootObj = null;
	float m_CacValueXX = 0;
	float m_CacValueYY = 0;
	float m_ScaleXX = 0;
	float m_ScaleYY = 0;
	
	// Use this for initialization
	void Start () {
		// Example: on a 540x960 screen both ratios are 0.75, so a local scale of 2 becomes 1.5.
		m_ScaleXX = Screen.width / 720.0f;
		m_ScaleYY = Screen.height / 1280.0f;
		
		m_RootObj = gameObject;		
		if(m_RootObj != null)
		{
			m_CacValueXX = m_RootObj.transform.localScale.x;
			m_CacValueXX = m_CacValueXX * m_ScaleXX;
			m_CacValueYY = m_RootObj.transform.localScale.y;
			m_CacValueYY = m_CacValueYY * m_ScaleYY;
			m_RootObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
			
			m_CacValueXX = m_RootObj.transform.position.x;
			m_CacValueXX = m_CacValueXX * m_ScaleXX;
			m_CacValueYY = m_RootObj.transform.position.y;
			m_CacValueYY = m_CacValueYY * m_ScaleYY;
			m_RootObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, m_RootObj.transform.position.z);
		}
	}
}
