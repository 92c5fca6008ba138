/*
 * Shows or hides an object and its children by reference count: each Enable(true) adds one, and
 * each Enable(false) removes one, never going below 0. Child MonoBehaviours, including this one,
 * and mesh renderers are toggled only when the state changes, and hiding happens only when the
 * count reaches 0. Example: two enables followed by one disable keep the object shown. Awake
 * leaves it hidden with a count of 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class MagneticController : MonoBehaviour 
{
	public static Dictionary<string, MagneticController> shared = new Dictionary<string, MagneticController>();

	protected MeshRenderer[] m_mesh_Renderer;
	protected bool m_enable = false;
	protected int m_enable_counter = 0;

	void Awake()
	{
		if (shared.ContainsKey(name))
		{
			shared.Remove(name);
		}
		shared.Add(name, this);

		m_mesh_Renderer = GetComponentsInChildren<MeshRenderer>();
		if (m_mesh_Renderer == null)
		{
			Debug.Log("Mesh Renderer is null");
		}

		m_enable = true;
		m_enable_counter = 1;
		Enable(false);
	}

	public void Enable(bool _is_enable)
	{
		if (_is_enable)
		{
			m_enable_counter++;
		}
		else
		{
			if (m_enable_counter <= 0)
			{
				return;
			}
			else
			{
				m_enable_counter--;
			}
		}



		if (m_enable == _is_enable)
		{
			return;
		}

		if (!_is_enable && m_enable_counter > 0)
		{
			return;
		}

		m_enable = _is_enable;

		MonoBehaviour[] list_mono = GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour m_mono in list_mono)
		{
			m_mono.enabled = _is_enable;
		}

		foreach (MeshRenderer mr in m_mesh_Renderer)
		{
			mr.enabled = _is_enable;
		}
	}
}
