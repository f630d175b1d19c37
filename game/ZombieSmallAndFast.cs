/*
 * Runs the small, fast zombie's animations in the same way as ZombieNormal: VirtualStart caches
 * the Animation component, sets wrap modes and starts walking, RunAnimation picks a clip from a
 * ZOMBIE_ANIMATION_TYPE value, and VirtualUpdate removes the object when playback stops. The bite
 * case also tells the game controller how long to wait and turns the zombie toward the muzzle
 * flash.
 */
using UnityEngine;


public class ZombieSmallAndFast : Zombie 
{

	private Animation m_animation;
	
	
	// default 
	public AnimationClip m_acWalk;
	public AnimationClip m_acHit;
	public AnimationClip m_acDie;
	
	// bite
	public AnimationClip m_acBite;
	
	
	
	/**
	 * @return void
	 */
	public override void VirtualStart()
	{
		m_animation = gameObject.GetComponent<Animation>();
		InitAnimation();
		RunAnimation((int)ZOMBIE_ANIMATION_TYPE.WALK);
	} //--- end ZombieSmallAndFast::VirtualStart() --

	
	/**
	 * @return void
	 */
	public override void VirtualUpdate()
	{
		// Walk loops and never ends by itself, so this fires only after a once-only clip finishes
		// or after a STOP.
		if(! m_animation.isPlaying)
		{
			Destroy(this.gameObject);
		}
	} //--- end ZombieSmallAndFast::VirtualUpdate() ---
	
	
	/**
	 * Init animation property
	 * @return void
	 */
    private void InitAnimation()
    {
        m_animation.Stop();
        // default
        m_animation[m_acWalk.name].wrapMode = WrapMode.Loop;
        m_animation[m_acHit.name].wrapMode = WrapMode.Once;
        m_animation[m_acDie.name].wrapMode = WrapMode.Once;
        m_animation[m_acBite.name].wrapMode = WrapMode.Once;
    } //--- end ZombieSmallAndFast::InitAnimation() ---



	/**
	 * Run animation
	 * @param int iType	according to ZOMBIE_ANIMATION_TYPE
	 * @return void
	 */
	override public void RunAnimation(int iType)
	{
		Debug.Log("ZombieSmallAndFast : Run animation");
		
		switch(iType)
		{
			case (int)ZOMBIE_ANIMATION_TYPE.STOP:
				m_animation.Stop();
				break;
			case (int)ZOMBIE_ANIMATION_TYPE.BITE:
				// The game-over delay matches the bite clip, so the game ends as the bite
				// finishes.
				m_scriptGameController.WaitTimeBeforeEndGame = m_acBite.length;
                gameObject.GetComponent<ZombieSmallAndFast>().m_fSpeed = 18;
                Vector3 pt = m_scriptGameController.m_goMuzzleFlash.transform.parent.position;
                // The target is the muzzle flash parent's position moved 3 units down the z axis.
                gameObject.transform.LookAt(new Vector3(pt.x, pt.y, pt.z - 3));
				m_animation.Play(m_acBite.name);
				break;
			case (int)ZOMBIE_ANIMATION_TYPE.HIT:
				// IsLock is set before the hit and die clips start.
				IsLock = true;
				m_animation.Play(m_acHit.name, PlayMode.StopAll);
				m_animation.PlayQueued(m_acDie.name, QueueMode.PlayNow);
				break;
				
			// default animation walk
			default:
				m_animation.Play(m_acWalk.name);
				break;
		} //--- end switch ---
	} //--- end ZombieSmallAndFast::RunAnimation() ---

} //--- end class ZombieSmallAndFast ---
