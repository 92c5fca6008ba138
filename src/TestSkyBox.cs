/*
 * Logs, on focus changes, whether the main camera has a Skybox and whether its material has a
 * _FrontTex texture. The pause handler makes the same checks without logging anything.
 */
using UnityEngine;

public class TestSkyBox : MonoBehaviour {
	
	void OnApplicationPause()
	{
		Skybox sb = Camera.mainCamera.GetComponent<Skybox>();		
		if( sb != null)
		{
			if (sb.material != null && sb.material.GetTexture("_FrontTex"))
			{
			}
		}
	}
	
	void OnApplicationFocus()
	{
		Skybox sb = Camera.mainCamera.GetComponent<Skybox>();		
		if( sb != null)
		{
			if (sb.material != null)
			{
				Debug.Log("Skybox : material = "+sb.material);
				if (sb.material.GetTexture("_FrontTex"))
				{
					Debug.Log("Skybox : Front Tex is not null");
				}
				else
				{
					Debug.Log("Skybox : Front Tex is null");
				}
			}
		}
		else
		{
			Debug.Log("Skybox is null");
		}
	}
}
