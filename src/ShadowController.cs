/*
 * Fades a shadow mesh as the character rises above the running pivot, using the height of the
 * skinned mesh's bounds centre above the pivot. Off hides the shadow and stops updates; On
 * restores the reference alpha.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour 
{
    public static ShadowController shared = null;

	public GameObject m_character_collider = null;
	public SkinnedMeshRenderer m_skin_r = null;
	public GameObject m_pivot = null;

	protected float m_jump_duration = 0.0f;
	protected float m_original_pos = 0.0f;

	protected float m_ref_alpha = 0.0f;
	protected MeshRenderer m_mesh = null;

	protected bool m_is_on_off = true;

	protected float m_delta_h = 1.0f;
	/// <summary>
	/// On resets this so the next Update does not match it and recomputes the alpha.
	/// </summary>
	protected float m_prev_delta_h = 999.0f;

	void Awake()
	{
		shared = this;
	}

	void Start () 
	{
		if (CharacterManager.shared != null)
		{
			m_skin_r = CharacterManager.shared.GetComponentInChildren<SkinnedMeshRenderer>();
		}

		if (RunningManager.shared != null)
		{
			m_pivot = RunningManager.shared.RunningPivot;
		}
		m_original_pos = m_skin_r.bounds.center.y;
		m_mesh = GetComponentInChildren<MeshRenderer>();
		if (m_mesh != null)
		{
			m_ref_alpha = 0.27450980392156862745098039215686f;
			setAlpha(m_ref_alpha);
		}
	}

	protected void setAlpha(float _a)
	{
		Color c = m_mesh.material.GetColor("_Color");
		c.a = _a;
		m_mesh.material.SetColor("_Color", c);
	}

	public void Off()
	{
		m_is_on_off = false;
		setAlpha(0.0f);
	}

	public void On()
	{
		m_is_on_off = true;
		setAlpha(m_ref_alpha);
		m_prev_delta_h = 999.0f;
	}

	void Update () 
	{
		if (m_is_on_off)
		{
			m_delta_h = m_skin_r.bounds.center.y - m_pivot.transform.position.y;
			if (m_prev_delta_h != m_delta_h)
			{
				if (m_delta_h > 0.1f)
				{
					if (m_mesh != null)
					{
						// Alpha falls linearly with height and reaches 0 at 4.1 units. Example: a
						// height difference of 2.05 gives half the reference alpha.
						setAlpha(m_ref_alpha - Mathf.Clamp((m_delta_h / 4.1f) * m_ref_alpha, 0.0f, m_ref_alpha));
					}
				}
			}
			m_prev_delta_h = m_delta_h;
		}
	}
}
