/*
 * Shared enums and static helpers for the game. Each enum starts with a zero "none" member and
 * ends with MAX, so MAX equals the number of members before it. Util turns a heading into a unit
 * vector, starts background music once and keeps the screen awake. It also matches obstacle
 * actions, converts between character categories and server IDs, and loads a texture from a URL.
 */
using UnityEngine;

public enum enOBSTACLE_TYPE
{
	NONE = 0,
	
	//0,1
	OBS_BROKEN,
	
	//2
	OBS_HALF_BROKEN_LEFT,
	//3
	OBS_HALF_BROKEN_RIGHT,
	
	//4
	OBS_VINE_LEFT,
	//5
	OBS_VINE_RIGHT,
	
	//6
	OBS_PILE_BAMBOO,
	//7
	OBS_PILE_WOOD,
	
	//8
	OBS_THEME1_GATE,

	//9
	OBS_LYING_BAMBOO,
	
	//10
	OBS_LINE,

	//11
	OBS_LEAN_BAMBOO,
	
	//12
	OBS_HIT_JAR_BLUE,
	//13
	OBS_HIT_JAR_RED,

	//14
	OBS_HIT_ENEMY1,
	//15
	OBS_HIT_ENEMY2,
	//16
	OBS_HIT_ENEMY3,
	//17
	OBS_HIT_ENEMY4,
	//18
	OBS_HIT_ENEMY5,

	//19
	OBS_CART,

	MAX
}


public enum enMC_SHAPE_TYPE						// modeling shape type
{
	NONE		= 0,
	
	FORWARD,			// FLAT	

	L_SECTION,			// L_SECTION
	T_SECTION,			// T_SECTION

	JUNCTION_TO_G,		// junction closed
	JUNCTION_TO_O,		// junction opend
	
	MAX	
};

public enum enMC_THEME_TYPE						// theme type
{
	NONE		= 0,				
	
	GREAT_WALL,				// THEME_1 			
	OFF_LOAD,				// THEME_2			
	BRIDGE,					// THEME_3		
	BACKGROUND,				// THEME_4						
	
	MAX	
};

/// <summary>
/// GetBaseVectorByDirection maps these to NORTH +Z, EAST +X, SOUTH -Z and WEST -X; MotionSensor
/// picks its lateral axis from them.
/// </summary>
public enum enMC_DIR
{
	NONE		= 0,

	NORTH,
	EAST,
	SOUTH,
	WEST,
	
	MAX	
};

public enum enKEY_DIR
{
	NONE		= 0,
	
	UP,
	DOWN,
	LEFT,
	RIGHT,
	
	CLICK,

	MAX	
};

public enum enCHAR_STATE
{
	ST_NONE = 0,

	ST_RUN,
	ST_JUMP,
	ST_SLIDING,

	ST_HIT,
	
	ST_MAGNETIC,
	ST_FLY,
	
	MAX
}

public enum enANIM_SUDO_NAME
{
	NONE 		= 0,
	
	RUN,
	JUMP,
	SLIDING,
	
	PUNCH,
	KICK,
	DASH,
	
	MAGNETIC,
	FLY_BEGIN,
	FLY,
	FLY_END,
	
	MAX
}

public enum enHIT_CORRECT_GRADE
{
	NONE = 0,

	GREAT,
	GOOD,
	BAD,
	
	MAX
}

public enum enEFFECT_TYPE
{
	NONE	= 0,
	
	JAR_BLUE,
	JAR_RED,
	WOOD,

	GREAT,

	GOOD,

	BAD,
	
	MAX
}

public enum enITEM_TYPE
{
	NONE = 0,
	POINT,
	SUPERMAN,
	MAGNETIC,
	SANSAM,
	INVISIBLE,
	MAX
}

public enum enITEM_POS_DIR
{
	NONE = 0,	
	LEFT,
	CENTER,
	RIGHT,
	MAX
}

public enum enITEM_ICON_TYPE
{
	NONE = 0,
	ICON_FLY_WALK,
	ICON_MAGNETIC,
	ICON_GENSENG,
	ICON_AUTO_HIT,
	ICON_INVISIBLE,
	MAX
}

public enum enPOPUP_TYPE
{
	NONE = 0,
	POPUP_YES_NO, //Default Yes/No Popup, YesCallback/NoCallback 
	POPUP_YES_NO_RUBY_GEM, //Gem / Ruby Buying Popup YesCallback Only
	POPUP_OK, //Ok Popup, YesCallback Only
	POPUP_NEED_CLOVER, //No Clover Popup, NoCallback Only	
	MAX
}

public enum enPOPBACK_TYPE
{
	NONE = 0,
	UPGRADE,
	CHARACTER,
	ITEM,
	RUBY,
	MAX
}

public enum enCHAR_CATEGORY
{
	NONE = 0,
	KUNGCAT,
	RIVAL,
	KUNG_SISTER,
	MONKEY,
	LION,
	MAX
}

public enum enCHAR_ITEM_STATE
{
	NONE = 0,
	READY,
	USING,
	MAX
}


public enum enOBSTACLE_WARN_TYPE
{
	NONE 		= 0,
	WARNING,
	OUT,
	MAX	
};

/// <summary>
/// In CheckActionType, JUMP_SLIDING, JUMP_AVOID, HIT_JUMP and HIT_AVOID each accept either of their
/// two simple parts.
/// </summary>
public enum enOBSTACLE_ACTION_TYPE
{
	NONE 		= 0,
	
	JUMP,
	SLIDING,
	AVOID,

	JUMP_SLIDING,
	JUMP_AVOID,

	HIT,
	HIT_JUMP,
	HIT_AVOID,

	MAX	
};

/// <summary>
/// GamePlayManager.WarnState() levels: it returns an int, so these are int constants.
/// </summary>
public static class enGAMEPLAY_WARN_STATE
{
	public const int ALERT_FAIL = 1;	// the first warning
}

public class Util : MonoBehaviour {

	public Util()
	{
	}

	/// <summary>
	/// Returns the unit world-axis vector for a heading; NONE, MAX or any other value logs an error
	/// and returns Vector3.zero.
	/// </summary>
	public static Vector3 GetBaseVectorByDirection(enMC_DIR _dir )
	{
		Vector3 v = Vector3.zero;

		// get base vector by directon
		if( _dir == enMC_DIR.NORTH )
		{
			v = new Vector3(0.0f,0.0f,1.0f);
		}
		else if( _dir == enMC_DIR.SOUTH )
		{
			v = new Vector3(0.0f,0.0f,-1.0f);
		}
		else if( _dir == enMC_DIR.EAST )
		{
			v = new Vector3(1.0f,0.0f,0.0f);
		}
		else if( _dir == enMC_DIR.WEST )
		{
			v = new Vector3(-1.0f,0.0f,0.0f);
		}
		else
		{
			Debug.Log("Base Vector Direction error!!");
		}
		
		return v;
	}
	
	public static void PlayMainBGM()
	{
		// Instantiate appends "(Clone)" to the name, so the rename below is what lets this lookup
		// find the existing copy on later calls.
		if (!GameObject.Find("InGame_BGM"))
		{
			GameObject	g = (GameObject)Object.Instantiate(Resources.Load("BGM/InGame_BGM"));
			g.name	= "InGame_BGM";
		}
	}

	public static void PreventScreenSaver(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Returns true when the performed action equals the required one, or is either part of a
	/// compound requirement. For example, required JUMP_AVOID with AVOID gives true, but required
	/// JUMP with JUMP_AVOID gives false, because only the first argument is expanded.
	/// </summary>
	public static bool CheckActionType(enOBSTACLE_ACTION_TYPE _obsActionType_org, enOBSTACLE_ACTION_TYPE _obsActionType)
	{
		if(_obsActionType_org == _obsActionType)
		{
			return true;
		}
		if( _obsActionType_org == enOBSTACLE_ACTION_TYPE.JUMP_AVOID )					// to succeeded obstacles
		{
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.JUMP)
			{return true;}
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.AVOID)
			{return true;}
		}
		else if( _obsActionType_org == enOBSTACLE_ACTION_TYPE.JUMP_SLIDING )
		{
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.JUMP)
			{return true;}
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.SLIDING)
			{return true;}
		}
		else if( _obsActionType_org == enOBSTACLE_ACTION_TYPE.HIT_JUMP )				// to fail obstacles
		{
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.HIT)
			{return true;}
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.JUMP)
			{return true;}
		}
		else if( _obsActionType_org == enOBSTACLE_ACTION_TYPE.HIT_AVOID )
		{
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.HIT)
			{return true;}
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.AVOID)
			{return true;}
		}

		return false;
	}
	
	
	/// <summary>
	/// Maps the five categories to IDs 10000 to 10004 in enum order; NONE or MAX give 0.
	/// </summary>
	public static int charCategory_to_charServerID(enCHAR_CATEGORY _cate)
	{
		int id = 0;
		
		if( _cate == enCHAR_CATEGORY.KUNGCAT )
		{
			id	= 10000;
		}
		else if( _cate == enCHAR_CATEGORY.RIVAL )
		{
			id	= 10001;
		}
		else if( _cate == enCHAR_CATEGORY.KUNG_SISTER )
		{
			id	= 10002;
		}
		else if( _cate == enCHAR_CATEGORY.MONKEY )
		{
			id	= 10003;
		}
		else if( _cate == enCHAR_CATEGORY.LION )
		{
			id	= 10004;
		}
		
		return id;
	}	
	
	/// <summary>
	/// Inverse of charCategory_to_charServerID; any ID outside 10000 to 10004 gives NONE.
	/// </summary>
	public static enCHAR_CATEGORY charServerID_to_charCategory(int _index)
	{
		enCHAR_CATEGORY cate = enCHAR_CATEGORY.NONE;
		
		if( _index == 10000 )
		{
			cate	= enCHAR_CATEGORY.KUNGCAT;
		}
		else if( _index == 10001 )
		{
			cate	= enCHAR_CATEGORY.RIVAL;
		}
		else if( _index == 10002 )
		{
			cate	= enCHAR_CATEGORY.KUNG_SISTER;
		}
		else if( _index == 10003 )
		{
			cate	= enCHAR_CATEGORY.MONKEY;
		}
		else if( _index == 10004 )
		{
			cate	= enCHAR_CATEGORY.LION;
		}
		
		return cate;
	}
	
	
	/// <summary>
	/// Busy-waits on the calling thread until the WWW request reports done, then returns its
	/// texture. An empty URL or a caught exception gives null.
	/// </summary>
	public static Texture loadImage( string url )
	{
	    Texture texture = null;
	 	// Only the exact empty string is rejected here; a null URL passes on into the try block.
	 	if(url == string.Empty) return null;
	    try {

	    	WWW www = new WWW (url);
	        if( www == null ) return new Texture();

	        while( true )
	        {
	            if ( www.isDone ) { 
	                texture = www.texture;
	                www = null;
	                break;
	            }
	        }
	        return texture;
	    } catch {
	        Debug.Log("loadImage have error!");
	    } 
	    return null;
	}
	

}
