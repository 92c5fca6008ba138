/*
 * Ginseng pickup: when the character's collider enters the trigger it awards points scaled by the
 * selected character's GinsengLevel, plays the item effect, shows the ginseng icon through the
 * ShowWhichItem UI helper and moves itself out of play.
 */
using UnityEngine;

public class ItemSansam: MonoBehaviour {

    private MeshRenderer m_mesh;
	// Use this for initialization
	void Awake () {
        m_mesh = GetComponentInChildren<MeshRenderer>() as MeshRenderer;
        if (m_mesh == null) {
            Debug.LogWarning("Mesh Renderer is null");
        }
	}
	
    void OnTriggerEnter(Collider other) {
        if (other.collider == CharacterManager.shared.CharacterCollider) {
            // The award is GinsengLevel times 100, so a level of 3 gives 300 points.
            PointManager.shared.SetPoint(GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].GinsengLevel * 100); 

            if (EffectPlayer.shared.ContainsKey("pref_Effect_Item")) {
                EffectPlayer.shared["pref_Effect_Item"].StartAnimation();
            }

            if(NGUIHelper_Mono_Trigger.shared.ContainsKey("ShowWhichItem")) {
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledUISprite(true);
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].EnabledTweenPosition(true);
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].SetSpriteName("skill_icon_genseng");
                NGUIHelper_Mono_Trigger.shared["ShowWhichItem"].DisableAll();
            }
            // The object is moved to y 100 rather than destroyed or disabled.
            transform.position = new Vector3(0f, 100f, 0f);
        }
        
    }
}
