public enum enRUBY_TYPE
{
	NONE = 0,

	RUBY_DIAMOND,			// DIAMOND
	RUBY_BAG,
	RUBY_BOX,				// BOX
	RUBY_POCKET,			// PIG
	RUBY_ROCK,				// ROCK

	/// <summary>
	/// MAX is the count of gem-pack kinds including NONE; new kinds go above it.
	/// </summary>
	MAX, 
};
