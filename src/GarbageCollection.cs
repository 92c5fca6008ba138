/*
 * Forces a full garbage collection once every frameFreq frames.
 */
using UnityEngine;

public class GarbageCollection : MonoBehaviour {

	public int frameFreq = 30;
	
	void Update ()
	{
		if (((int)Time.frameCount % frameFreq) == 0)
		{
			System.GC.Collect();
		}
	}

}
