/// <summary>
/// Usable item kinds REVIVAL 1 and CHECK_POINT 2, between NONE 0 and MAX 3.
/// </summary>
public enum enUSABLE_ITEM_TYPE
{
	NONE = 0,

    REVIVAL,
    CHECK_POINT,

	MAX, 
};
