/*
 * Keeps the object carrying this component alive across scene loads.
 */
using UnityEngine;

public class BGMSoundObject : MonoBehaviour
{	
	void Awake ()
	{
		DontDestroyOnLoad(this);
	}
}
