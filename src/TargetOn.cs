/*
 * Marks this object as the current target by floating a shared attack button halfway between it
 * and the main camera. StartTargetOn shows the button at 1.5 times its base scale and enables the
 * component so that Update runs. Each frame, Update keeps the button at the midpoint, shrinks it
 * toward the base scale and snaps it back to double size when it gets close, which makes it pulse.
 * StopTargetOn hides the button's mesh and stops the updates. The button is one static object
 * shared by all instances.
 */
using UnityEngine;

public class TargetOn : MonoBehaviour {
	protected static GameObject m_attackButton =null;
	protected static Vector3 m_origin_localScale = new Vector3(0.03f,0.03f,0.03f);
	
	public static GameObject AttackButton
	{
		get
		{
			// The lookup by name runs only while the cached reference is null, so a missing button
			// is looked up again on each access.
			if (m_attackButton == null)
			{
				m_attackButton = GameObject.Find("AttackButton");
				if (m_attackButton == null)
				{
					Debug.LogWarning("Can not find Attack Button");
				}
			}
			return m_attackButton;
		}
	}
	// Use this for initialization
	void Awake () {
		// Starts disabled so that Update does not move the button until StartTargetOn is called.
		enabled = false;
	}
	
	void Start () {
	
	}
	
	public void StartTargetOn()
	{
		MeshRenderer m = AttackButton.GetComponentInChildren<MeshRenderer>();
		if (m != null)
		{
			m.enabled = true;
		}
		AttackButton.transform.localScale = 1.5f * m_origin_localScale;
		Vector3 offset = Camera.mainCamera.transform.position - transform.position;
		// Adding half the offset to this object's position gives the midpoint between it and the
		// camera.
		AttackButton.transform.position = transform.position + 0.5f * offset;
		enabled = true;
	}
	
	public void StopTargetOn()
	{
		MeshRenderer m = AttackButton.GetComponentInChildren<MeshRenderer>(); 
		if (m != null)
		{
			m.enabled = false;
		}
		// The scale is left where it was; the next StartTargetOn sets it back to 1.5 times the
		// base scale.
		enabled = false;
	}
	
	void Update () {
		Vector3 offset = Camera.main.transform.position - transform.position;
		AttackButton.transform.position = transform.position + 0.5f * offset;
		// Each frame closes 20% of the remaining gap: from 0.045 per axis one frame brings it to
		// 0.042.
		AttackButton.transform.localScale = Vector3.Lerp(AttackButton.transform.localScale, m_origin_localScale, 0.2f );
		// With the same gap d on each axis, the distance is d·√3, so the snap happens once d is
		// below about 0.0046. Starting from double size (d = 0.03), that takes 9 frames, since
		// 0.03·0.8⁹ ≈ 0.004.
		if (Vector3.Distance(AttackButton.transform.localScale , m_origin_localScale) < 0.008f)
		{
			AttackButton.transform.localScale = 2 * m_origin_localScale;
		}
	}
}
