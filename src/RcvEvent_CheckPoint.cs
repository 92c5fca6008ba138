/*
 * Checkpoint button: Btn_Revival uses the checkpoint item, hides the button's filled sprite and
 * sends an item-use request through NeoInterface, while Update makes the button pulse in scale.
 */
using UnityEngine;
using RenbeTra.NetworkLib;

/// <summary>
/// RcvEvent_CheckPoint 
/// </summary>
public class RcvEvent_CheckPoint : MonoBehaviour {
	
    /// <summary>
    /// 업데이트 카운트
    /// </summary>
	protected int m_i_update_count = 0;
    protected Vector3 m_v_localScale = Vector3.zero;
    protected float m_f_weight = 1f;
	
	private void Btn_Revival() {
        if (ItemManager.shared != null) {
            ItemManager.shared.Use_ItemCheckPoint();
        }

        if(NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_CheckPoint")) {
            NGUIHelper_Mono_Trigger.shared["Btn_CheckPoint"].EnabledUIFilledSprite(false);
        }
        
        NeoInterface api = NeoInterface.Instance;

        if (api != null) {
            api.GDMSItemUseReq(GlobalData._GData.MyInfo, 20001, 1);
        }
    }

    void Awake() {
        m_v_localScale = transform.localScale;
    }

    void Update() {
        m_i_update_count++;
        

        // Every fourth frame the weight rises by 0.1 and wraps back to 1.0 once past 1.1, so the
        // scale pulses between the original size and about 1.1 times it; resetting the counter
        // keeps it small.
        if(m_i_update_count % 4 == 0) {
            m_f_weight += 0.1f;
            if (m_f_weight > 1.1f) {
                m_f_weight = 1.0f;
            }
            transform.localScale = m_v_localScale * m_f_weight;
            m_i_update_count = 0;
        }
        
    }
}
