/// <summary>
/// Zombie animation codes passed to Zombie.RunAnimation.
/// </summary>
public enum ZOMBIE_ANIMATION_TYPE : int
{
	WALK = 1,
	HIT = 2,
	BITE = 3,
	STOP = 4,
}
