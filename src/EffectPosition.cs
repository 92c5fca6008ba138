/*
 * Each LateUpdate, after Update has moved things, places this object dist units from the target
 * toward the camera, facing along that line, then shifts it by Offset along the camera's right and
 * up axes.
 */
using UnityEngine;

public class EffectPosition : MonoBehaviour {
	public GameObject gameobjectTarget;
	
	public GameObject cameraObject;
	public float dist;
	public Vector2 Offset;
		
	// Use this for initialization
	void Start () {
		if(gameobjectTarget == null && CharacterManager.shared != null)
		{
			gameobjectTarget = CharacterManager.shared.gameObject;
			Debug.Log("gameobjectTarget is null. But It's ok. Target will be Character");
		}
		if(cameraObject == null)
		{
			cameraObject = Camera.mainCamera.gameObject;
		}
		
		setPosition();
	}
	
	protected void setPosition()
	{
		if(gameobjectTarget != null)
		{
			Vector3 direction = cameraObject.transform.position - gameobjectTarget.transform.position;
			
			transform.forward = direction.normalized;
			
			// With the target at the origin, the camera at (0,0,-10) and dist 2, the position
			// becomes (0,0,-2).
			transform.position = gameobjectTarget.transform.position + direction.normalized * dist;
			
			transform.position += cameraObject.transform.up * Offset.y + cameraObject.transform.right * Offset.x;
		}
	}
	
	void LateUpdate()
	{
		setPosition();
	}
}
