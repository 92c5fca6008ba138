/// <summary>
/// Store tabs numbered 1 to 4, with NONE at 0 and MAX at 5.
/// </summary>
public enum enSTORE_SEL_WINDOW
{
	NONE = 0,

	UPGRADE,
	CHARACTER, 
	ITEM, 
	RUBY, 

	MAX, 
};
