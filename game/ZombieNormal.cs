/*
 * Drives a zombie's look through one Animation component: on start it sets clip wrap modes and
 * begins the looping walk, RunAnimation switches clips on request, and each update destroys the
 * zombie once no clip is playing. Only the looping walk keeps it alive, so a finished bite or
 * death, or a stop, removes it.
 */
using UnityEngine;


public class ZombieNormal : Zombie
{

	/// <summary>
	/// Cached in VirtualStart; VirtualUpdate and RunAnimation read it, so they need VirtualStart to
	/// have run first.
	/// </summary>
	private Animation m_animation;
		
	// default 
	public AnimationClip m_acWalk;
	public AnimationClip m_acHit;
	public AnimationClip m_acDie;
	public AnimationClip m_acBite;


	public override void VirtualStart()
	{
		m_animation = gameObject.GetComponent<Animation>();
		InitAnimation();
		RunAnimation((int)ZOMBIE_ANIMATION_TYPE.WALK);
	} //--- end ZombieNormal::VirtualStart() ---


	public override void VirtualUpdate()
	{
		if(! m_animation.isPlaying)
		{
			Destroy(this.gameObject);
		}
	} //--- end ZombieNormal::VirtualUpdate() ---


	/**
	 * Init animation property
	 * @return void
	 */
	private void InitAnimation()
	{
		// All four clip fields must be set and present on the component, or the indexer lookup
		// fails here.
		m_animation.Stop();
		// default
		m_animation[m_acWalk.name].wrapMode = WrapMode.Loop;
		m_animation[m_acHit.name].wrapMode = WrapMode.Once;
		m_animation[m_acDie.name].wrapMode = WrapMode.Once;
		m_animation[m_acBite.name].wrapMode = WrapMode.Once;
	} //--- end ZombieNormal::InitAnimation() ---



	/**
	 * @param int iType	according to ZOMBIE_ANIMATION_TYPE
	 * @return void
	 */
	override public void RunAnimation(int iType)
	{
		Debug.Log("ZombieNormal : Run animation");

		switch(iType)
		{
			case (int)ZOMBIE_ANIMATION_TYPE.STOP:
				m_animation.Stop();
				break;
			case (int)ZOMBIE_ANIMATION_TYPE.BITE:
				// The bite clip's length tells the game controller how long to wait before ending
				// the game.
				m_scriptGameController.WaitTimeBeforeEndGame = m_acBite.length;
				gameObject.GetComponent<ZombieNormal>().m_fSpeed = 18;
				Vector3 pt = m_scriptGameController.m_goMuzzleFlash.transform.parent.position;
				// Faces a point 3 units behind the muzzle flash's parent on z.
				gameObject.transform.LookAt(new Vector3(pt.x, pt.y, pt.z -3));
				m_animation.Play(m_acBite.name);
				break;
			case (int)ZOMBIE_ANIMATION_TYPE.HIT:
				IsLock = true;
				m_animation.Play(m_acHit.name, PlayMode.StopAll);
				// When the queued die clip ends, VirtualUpdate sees nothing playing and destroys
				// the zombie.
				m_animation.PlayQueued(m_acDie.name, QueueMode.PlayNow);
				break;
				
			// default animation walk
			default:
				m_animation.Play(m_acWalk.name);
				break;
		} //--- end switch ---
	} //--- end ZombieNormal::RunAnimation() ---

} //--- end class ZombieNormal ---
