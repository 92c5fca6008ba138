/*
 * Pickup that reacts when the player's collider touches it. It asks ItemManager to start the
 * magnet effect, plays the item effect, moves itself to (0, 100, 0) and disables this component.
 */
using UnityEngine;

public class ItemMagnetic : MonoBehaviour {

    protected Vector3 v_target = Vector3.zero;
    protected Vector3 m_pos_self = Vector3.zero;
    protected Vector3 m_pos_char = Vector3.zero;

    protected bool m_is_eating_start;
    protected Transform m_current_real_position;

    protected enSTATE_ITEM state = enSTATE_ITEM.NONE;

    protected enum enSTATE_ITEM
    {
        NONE = 0, MOVING1 = 1, MOVING2 = 2, END = 3
    };
    /// <summary>
    /// Caches the transform of a child PositionDummy when one exists; otherwise it stays null.
    /// </summary>
    void Awake()
    {
        PositionDummy dummy = GetComponentInChildren<PositionDummy>();
        if (dummy != null)
        {
            m_current_real_position = dummy.gameObject.transform;
        }       
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any collider other than the character's is ignored.
        if (other.collider == CharacterManager.shared.CharacterCollider)
        {
            if (ItemManager.shared != null)
            {
                ItemManager.shared.Use_ItemMagnetic();
            }

            if (EffectPlayer.shared.ContainsKey("pref_Effect_Item"))
            {
                EffectPlayer.shared["pref_Effect_Item"].StartAnimation();
            }
            transform.position = new Vector3(0f, 100f, 0f);

            this.enabled = false;
        }
    }

}
