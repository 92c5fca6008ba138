/// <summary>
/// Tutorial step ids 1 to 10 in declared order, with NONE at 0 and MAX at 11.
/// </summary>
public enum enTUTORIAL_STEP
{
	NONE = 0,

	ST_STEP1,
    ST_TUTO_JUMP,
    ST_TUTO_SLIDING,
    ST_TUTO_RIGHT, 
    ST_TUTO_LEFT,
    ST_TUTO_T,
    ST_TUTO_HIT,
    ST_TUTO_POINT1,
    ST_TUTO_POINT2, 
    ST_TUTO_FINISH, 

    MAX,
};
