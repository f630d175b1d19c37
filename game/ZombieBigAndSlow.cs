/*
 * Drives the animations of the big, slow zombie on top of the base Zombie movement. VirtualStart,
 * called first thing in the base Start, gets the Animation component, sets the clip wrap modes and
 * starts walking. RunAnimation maps an animation type to clips, counting NumOfHit down on each
 * hit. The bite case hands the bite clip length to the game controller as the wait before game
 * over.
 */
using UnityEngine;

public class ZombieBigAndSlow : Zombie {

	#region PRIVATE_VARIABLE
	//chua animation data
	Animation m_animation;
	#endregion
	
	#region PUBLIC_VARIABLE
	//Walk
	public AnimationClip m_acWalk;
	//de tracking animation cua zombie
	public AnimationClip m_acHit1;
	public AnimationClip m_acHit2;
	public AnimationClip m_acDie;
	public AnimationClip m_acBite;
	#endregion
	
	#region PUBLIC_FUNCTION
	public override void VirtualStart()
	{
		m_animation = gameObject.GetComponent<Animation>();
		
		InitAnimation();

		// Walk is handled by the default branch of RunAnimation.
		this.RunAnimation ((int)ZOMBIE_ANIMATION_TYPE.WALK);
	}

	public override void VirtualUpdate()
	{
		
	}

	
	//Ham khoi tao animation
	private void InitAnimation()
	{
		m_animation.Stop();

		//Walk
		m_animation[m_acWalk.name].wrapMode = WrapMode.Loop;

		//Hit
		m_animation[m_acHit1.name].wrapMode = WrapMode.Once;
		m_animation[m_acHit2.name].wrapMode = WrapMode.Once;

		//Die
		m_animation[m_acDie.name].wrapMode = WrapMode.Once;

		//Bite
		m_animation[m_acBite.name].wrapMode = WrapMode.Once;
	}
	
	private void DestroyGameObject()
	{
		Destroy (gameObject);
	}

	//Khi zombie bi ban hoac tan cong player
	//se goi ham nay de play animation
	//iType : kind of animation
	public override void RunAnimation(int iType)
	{
		Debug.Log ("ZombieBigAndSlow : Run animation");
		switch(iType)
		{
		//Stop
		case (int)ZOMBIE_ANIMATION_TYPE.STOP:
		{
			this.m_animation.Stop();
			break;
		}

		//Attack
		case (int)ZOMBIE_ANIMATION_TYPE.BITE:
		{
			// CallEndGame reads this value right after this call, so it waits exactly one bite
			// clip.
			m_scriptGameController.WaitTimeBeforeEndGame = m_acBite.length;
			gameObject.GetComponent<ZombieBigAndSlow>().m_fSpeed = 18;
			Vector3 vMuzzleFlash = m_scriptGameController.m_goMuzzleFlash.transform.parent.position;
			// Aims 3 units short in z of the muzzle flash's parent.
			gameObject.transform.LookAt(new Vector3(vMuzzleFlash.x, vMuzzleFlash.y, vMuzzleFlash.z - 3));
			m_animation.Play(m_acBite.name);
			break;
		}
		
		//Hit
		case (int)ZOMBIE_ANIMATION_TYPE.HIT:
		{
			// Three hits in all: 3 plays Hit1, 2 plays Hit2, and any other count falls through to
			// dying.
			if(this.NumOfHit == 3)
			{
				m_animation.Play(m_acHit1.name);
				m_animation.PlayQueued(m_acWalk.name);
				this.NumOfHit -= 1;
			}
			else if (this.NumOfHit == 2)
			{
				m_animation.Play(m_acHit2.name);
				m_animation.PlayQueued(m_acWalk.name);
				this.NumOfHit -= 1;
			}
			else
			{
				this.IsLock = true;
				m_animation.Play(m_acHit2.name, PlayMode.StopAll);
				m_animation.PlayQueued(m_acDie.name, QueueMode.PlayNow);
				// The string must stay equal to the method name DestroyGameObject.
				Invoke("DestroyGameObject", this.m_acDie.length);
			}
			break;
		}
		//Run
		default:
		{
			m_animation.Play(m_acWalk.name);
			break;
		}
		}
	}
	#endregion
}
