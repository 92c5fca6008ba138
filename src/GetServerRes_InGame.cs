/*
 * Handles passed-on responses during play, keyed on MSGID alone without checking the service id.
 * It also builds a delegate that shows a popup on network errors.
 */
using UnityEngine;
using RenbeTra.NetworkLib;

public class GetServerRes_InGame : GetServerRes {
	protected GlobalData.DeleErrFunc dele_func;

	public GetServerRes_InGame () {
	}
	
    void Awake()
	{
        // Built in Awake so the delegate wraps this instance's ErrorCallBackFunc, matching the
        // GlobalData.DeleErrFunc signature that takes an error code.
        dele_func = new GlobalData.DeleErrFunc( ErrorCallBackFunc );
	}

    protected void ErrorCallBackFunc( uint uiError )
	{
        // The error code is not used. If the popup system exists, it shows an OK popup with no
        // back action, saying the network is unstable and asking the player to try again.
        if (GUI_System_popup.shared != null)
        {
            GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
            GUI_System_popup.shared.PopupMsg = "네트워크가 불안정합니다. 다시 시도해주세요";
            GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_OK);
        }
	}


	protected override void process_event( RenbeTra.NetworkLib.Network.MakeResPacket packet)
	{
		RenbeTra.NetworkLib.NeoInterface _instance =  RenbeTra.NetworkLib.NeoInterface.Instance; 
		int SERVER_DEFINE_RESULT_ERR = 0;
		
		// The branches form one else-if chain. So a nonzero result for which ProcessErrResult
		// returns FALSE still triggers none of the success actions below.
		if(packet.RESULT != 0)
		{
			SERVER_DEFINE_RESULT_ERR = GlobalData._GData.ProcessErrResult(packet.SVCID, packet.MSGID, packet.RESULT );
			
			if( SERVER_DEFINE_RESULT_ERR != (int)enum_ValueDef.CONST_USE.FALSE )
			{
				return;
			}
		}
        else if(packet.MSGID == (uint)MsgID.MID_GAMEPLAY_RANKING_START)
        {
            if( _instance != null)
            {
                _instance.GDMSRankListReq( GlobalData._GData.MyInfo );
            }
        }
        else if(packet.MSGID == (uint)MsgID.MID_USRINFO_NICKCHANGE)
        {
            if( GUI_System_Result.shared != null )
            {
                GUI_System_Result.shared.Res_ChangeBestRecord();
            }
        }
        else if(packet.MSGID == (uint)MsgID.MID_BATTLE_END && packet.RESULT == 0)
        {
			if(GUI_System_Result.shared != null) {
				GUI_System_Result.shared.ShowHide(false);
            }
			if( GamePlayManager.shared != null)
			{
				GamePlayManager.shared.Reset();
			}
		}
    }
}
