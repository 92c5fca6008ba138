/*
 * Revival button: Btn_Revival revives through GamePlayManager, plays the 2D revival effect, hides
 * the filled sprite registered under this object's name and reports the item use to the server,
 * while Update pulses the scale the same way as the checkpoint button.
 */
using UnityEngine;
using RenbeTra.NetworkLib;

/// <summary>
/// RcvEvent_ItemRevival 부활 아이템 버튼
/// </summary>
public class RcvEvent_ItemRevival : MonoBehaviour {
	//업데이트 카운트
	protected int m_i_update_count = 0;
	//원래 크기
    protected Vector3 m_v_localScale = Vector3.zero;
	protected float m_f_weight = 1.0f;
	
	private void Btn_Revival() {
		
		if (GamePlayManager.shared!=null) {
			GamePlayManager.shared.DoRevive();
		}

        EffectManager.shared.Effect2D_Revival();


        // The UI helper is looked up by this GameObject's name, so the button's name must match
        // its registered key.
        if (NGUIHelper_Mono_Trigger.shared.ContainsKey(gameObject.name)) {
            NGUIHelper_Mono_Trigger.shared[gameObject.name].EnabledUIFilledSprite(false);
        }
         

		//서버 처리
		NeoInterface  api = NeoInterface.Instance;
		if(api!=null)
			api.GDMSItemUseReq(GlobalData._GData.MyInfo, 20000,1);
		
	}
	
    void Awake() {
        m_v_localScale = transform.localScale;
    }

	void Update()
	{
		m_i_update_count++;
		
		
		if(m_i_update_count%4==0){
			m_f_weight+=0.1f;
			if(m_f_weight>1.1f){
				m_f_weight = 1.0f;
			}
			transform.localScale = m_v_localScale * m_f_weight;
			m_i_update_count=0;
		}
		
	}
}
