/// <summary>
/// Zombie animation codes passed to Zombie.RunAnimation; the other files pass the same numbers.
/// </summary>
public enum ZOMBIE_ANIMATION_TYPE : int
{
	WALK = 1,
	HIT = 2,
	BITE = 3,
	STOP = 4,
}
