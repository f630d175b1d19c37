using UnityEngine;

/// <summary>
/// Animation driver for the stickman; found lazily in the scene like the other managers.
/// </summary>
public class StickManBehavior : MonoBehaviour {

	#region PRIVATE_VARIABLE
	//chua animation data
	Animation m_animation;
	#endregion

	#region PUBLIC_VARIABLE
	private static StickManBehavior m_instance = null; 
	
	public static StickManBehavior ShareInstance { 
		get { 
			if(m_instance == null)
			{
				m_instance = FindObjectOfType(typeof(StickManBehavior)) as StickManBehavior;
			}
			return m_instance; 
		} 
	}

	//Idle
	public AnimationClip m_acStand;
	//Attack
	public AnimationClip m_acShot;
	//Die
	public AnimationClip m_acDie;
	#endregion

	#region PUBLIC_FUNCTION
	// Use this for initialization
	void Start () {
		m_animation = gameObject.GetComponent<Animation>();

		InitAnimation();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void InitAnimation()
	{
		m_animation.Stop();
		
		//Idle
		m_animation[m_acStand.name].wrapMode = WrapMode.Loop;
		//Attack
		m_animation[m_acShot.name].wrapMode = WrapMode.Once;
		// The shot clip plays at 1.5x speed, so it is shorter than its authored length.
		m_animation[m_acShot.name].speed = 1.5f;
		//Die
		m_animation[m_acDie.name].wrapMode = WrapMode.Once;
		m_animation.Play(m_acStand.name);
		
	}

	//Hàm điều khiển sự chuyển đổi animation của stickman
	//typeAnimation : kind of animation
	public void SetAnimation(int typeAnimation)
	{
		switch(typeAnimation)
		{
			//Attack
		case 1:
		{
			m_animation.Play(m_acShot.name);
			break;
		}
			
		case 2:
		{
			break;
		}
		
		//Die
		case 3:
		{
			m_animation.Play(m_acDie.name);
			break;
		}
			
		//default Idle
		default:
		{
			m_animation.Play(m_acStand.name);
			break;
		}
		}
	}
	#endregion
}
