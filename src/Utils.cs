/*
 * Loads a texture from a URL and does not return until the download has finished.
 */
using UnityEngine;

public class Utils : MonoBehaviour
{
	private const string LOG_TAG = "UnitySample.Utils";
	
	public static Texture loadImage(string url)
	{
		Texture retTexture = null;	
		WWW www = new WWW(url);
		// Spins until the request reports done, so the calling frame waits for the whole download.
		while (!www.isDone){}
		retTexture = www.texture;
		www=null;			
		return retTexture;
	}
}
