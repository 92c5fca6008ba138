/*
 * Pickup that reacts when the player's collider enters its trigger. It turns on GamePlayManager's
 * Invisible flag, plays the shared item effect, shows the invisibility icon and moves itself away.
 */
using UnityEngine;

public class ItemInvisible : MonoBehaviour {

    private MeshRenderer m_mesh;

    /// <summary>
    /// Caches a child MeshRenderer and only logs a warning when there is none.
    /// </summary>
    void Awake()
    {
        m_mesh = GetComponentInChildren<MeshRenderer>();

        if (m_mesh == null)
        {
            Debug.LogWarning("Mesh Renderer is null");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.collider == CharacterManager.shared.CharacterCollider)
        {
            if (GamePlayManager.shared != null)
            {
                GamePlayManager.shared.Invisible = true;
            }

            if (EffectPlayer.shared.ContainsKey("pref_Effect_Item"))
            {
                EffectPlayer.shared["pref_Effect_Item"].StartAnimation();
            }

            if (NGUIHelper_Mono_Trigger.shared.ContainsKey("ShowWhichItem"))
            {
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledUISprite(true);
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledTweenPosition(true);
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].SetSpriteName("skill_icon_invisible");
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].DisableAll();
            }
            
            // The object is moved to (0, 100, 0) instead of being destroyed, so it stays alive.
            transform.position = new Vector3(0f, 100f, 0f);
        }
    }
}
