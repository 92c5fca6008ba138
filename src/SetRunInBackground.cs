/*
 * On Awake, keeps the application running while it lacks focus.
 */
using UnityEngine;

public class SetRunInBackground : MonoBehaviour
{
	void Awake () 
	{
		Application.runInBackground = true;
	}
}
