/// <summary>
/// Obstacle kinds for random placement, where 0 means pick any at random and NONE means no
/// obstacle. MAX is 25, one past OBS_CART.
/// </summary>
public enum enRAND_OBS_INDEX
{
    OBS_ALL_RAND = 0,		// all random

    NONE,					// NULL
    OBS_JUMP,				// JUMP!!
    OBS_SLIDING,			// SLIDING!!
    OBS_BROKEN,				// broken
    OBS_HALF_BROKEN_LEFT,
    OBS_HALF_BROKEN_RIGHT,
    OBS_VINE,
    OBS_PILE_BAMBOO,
    OBS_PILE_WOOD,
    OBS_THEME1_GATE,
    OBS_LYING_BAMBOO,
    OBS_LINE,
    OBS_LEAN_BAMBOO,
    OBS_BROKEN_VINE,
    OBS_HIT_JAR_BLUE,
    OBS_HIT_JAR_RED,
    OBS_HIT_ENEMY1,
    OBS_HIT_ENEMY2,
    OBS_HIT_ENEMY3,
    OBS_HIT_ENEMY4,
    OBS_HIT_ENEMY5,
    OBS_OBSTACLE,
    OBS_HIT,
    OBS_CART,

    MAX, 
};
