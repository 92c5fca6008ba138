/*
 * No-op camera mode base: Begin and Update return false, End does nothing, and cam is one static
 * camera for all modes.
 */
using UnityEngine;

public class CameraModeBase
{
	public static Camera cam;
	
	public CameraModeBase () {}
	
	public virtual bool Begin () { return false; }
	public virtual bool Update () { return false; }
	public virtual void End () {}
}
