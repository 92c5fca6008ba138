/*
 * Walk item pickup: touching the character plays the item effect, and only when the walk item is
 * not already in use does it move the object away and activate it.
 */
using UnityEngine;

public class ItemWalk : MonoBehaviour {
    private void OnTriggerEnter(Collider other) {
        if (other.collider == CharacterManager.shared.CharacterCollider) {
            if (EffectPlayer.shared.ContainsKey("pref_Effect_Item")) {
                EffectPlayer.shared["pref_Effect_Item"].StartAnimation();
            }

            if(ItemManager.shared.IsUseItemWalk == false) {
                transform.position = new Vector3(0f, 100f, 0f);
                ItemManager.shared.Use_ItemWalk();
            }
        }
    }
}
