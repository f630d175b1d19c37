using UnityEngine;

/// <summary>
/// Base lane character; subclasses add animation through the Virtual hooks and RunAnimation.
/// </summary>
public class Zombie : MonoBehaviour {

	#region PRIVATE_VARIABLE
	protected float m_fSpeed;		//zombie speed

	/// <summary>
	/// Hits left before death: 1 for kinds 1, 2 and other kinds, 3 for kind 3.
	/// </summary>
	int m_iNumOfHit;	//zombie chiu duoc bao nhieu hit (hit la cu gat nguyen vai 
						//hoac gia trung nguyen vai lan)

	//Zombie dang o line nao
	//1 la doc trai
	//2 la doc chinh giua
	//3 la doc phai
	int m_iZombieAtLine;
	//khoang thoi gian su dung de Zombie thuc hien chuyen doc line
	float m_fTimeChangeLine;

	ManagerZombie m_scriptManagerZombie;
	protected GameController m_scriptGameController;

	bool m_isLock;

	Vector3[] arrPointLeft;
	Vector3[] arrPointRight;
	#endregion

	#region PUBLIC_VARIABLE
	//phan biet zombie thuoc loai nao
	//1 la zombie Bt
	//2 la zombie nho va nhanh
	//3 la zombie to va cham
	//4 stickManBehavior
	//5 special item
	public int KindOfZombie;

	//stickman : de ban nhau voi Zombie
	public GameObject goStickMan;

	public int ZombieAtLine
	{
		get { return m_iZombieAtLine; }
		set { m_iZombieAtLine = value;}
	}

	public int NumOfHit
	{
		get { return m_iNumOfHit; }
		set { m_iNumOfHit = value; }
	}

	public bool IsLock
	{
		get { return m_isLock; }
		set { m_isLock = value; }
	}

	// Use this for initialization
	void Start () {
		// Runs before speed and hit count are set, so subclass setup must not depend on them.
		VirtualStart ();

		if (KindOfZombie == 1)
		{
			m_fSpeed = 14;
			m_iNumOfHit = 1;
		}
		else if (KindOfZombie == 2)
		{
			m_fSpeed = 17;
			m_iNumOfHit = 1;
		}
		else if (KindOfZombie == 3)
		{
			m_fSpeed = 11;
			m_iNumOfHit = 3;
		}
		else
			{
			m_fSpeed = 0;
			m_iNumOfHit = 1;
		}
		m_fTimeChangeLine = 2;

		m_isLock = false;
		
		// The shared references are set after VirtualStart, so they are not available inside that
		// hook.
		m_scriptManagerZombie = ManagerZombie.ShareInstance;
		m_scriptGameController = GameController.ShareInstance;
		
		arrPointLeft = new Vector3[3];

		arrPointLeft[0] = new Vector3(-19, 5, -67);
		arrPointLeft[1] = new Vector3(-5.5f, 4, -67);
		arrPointLeft[2] = new Vector3(-5.5f, 4, -100);
		
		arrPointRight = new Vector3[3];
		arrPointRight[0] = new Vector3(18, 5, -37);
		arrPointRight[1] = new Vector3(5.5f, 4, -37);
		arrPointRight[2] = new Vector3(5.5f, 4, -100);
	}
	
	// Update is called once per frame
	void Update () {
		// After game over every zombie is told to stop its animation and then no longer moves.
		if (m_scriptGameController.IsGameOver)
		{
			RunAnimation((int)ZOMBIE_ANIMATION_TYPE.STOP);
			return;
		}

		VirtualUpdate ();

		if (m_scriptGameController.IsGameOver)
			return;

		// Kind 5 (the bonus item) slides along +x until x reaches arrPointLeft[1].x, then is
		// treated as kind 1.
		if (this.KindOfZombie == 5)
			this.Move (1);
		else
			this.Move (0);
	}
	
	//iType 1 : SpecialItem
	//iType 0 : Zombie
	public void Move(int iType)
	{
		switch(iType)
		{
		case 1:
			{
				if (transform.position.x < arrPointLeft[1].x)
				{
					Vector3 forward = transform.TransformDirection (Vector3.right);
					transform.Translate (forward * m_fSpeed * Time.deltaTime);

				}
				else
				{
					KindOfZombie = 1;
				}
				break;
			}
		default:
			// Kind 0 stays in place; all other kinds walk back along their local z at m_fSpeed
			// units per second.
			if (this.KindOfZombie != 0)
			{
				Vector3 forward = transform.TransformDirection (Vector3.back);
				transform.Translate (forward * m_fSpeed * Time.deltaTime);
			}
			break;
		}
	}
	
	//Zombie thay doi line de jump cho nguoi choi de bat
	public void ChangeLine()
	{
		//tao bien chua line zombie muon chuyen qua
		int iLine = Random.Range(1, 4);
		//Neu line zombie muon chuyen den. vs line hien tai khac nhau
		if (m_iZombieAtLine != iLine)
		{
			//Xoa no' trong line hien tai
			switch(m_iZombieAtLine)
			{
			case 1:
			{
				m_scriptManagerZombie.ZombieAtLeft.Remove(this.gameObject);
				break;
			}
			case 2:
			{
				m_scriptManagerZombie.ZombieAtCenter.Remove(this.gameObject);
				break;
			}
				
			default:
			{
				m_scriptManagerZombie.ZombieAtRight.Remove(this.gameObject);
				break;
			}
			}
			//Gan line moi cho Zombie
			m_iZombieAtLine = iLine;
			Vector3 vNewPosition = transform.position;
			switch(iLine)
			{
			case 1:
			{
				vNewPosition.x = -5.5f;
				//Add vao Line doc trai
				m_scriptManagerZombie.ZombieAtLeft.Add(this.gameObject);
				break;
			}
			case 2:
			{
				vNewPosition.x = 0f;
				//Add vao Line doc chinh giua
				m_scriptManagerZombie.ZombieAtCenter.Add(this.gameObject);
				break;
			}
			default:
			{
				vNewPosition.x = 5.5f;
				//Add vao Line doc phai
				m_scriptManagerZombie.ZombieAtRight.Add(this.gameObject);
				break;
			}
		}
		//thay doi vi tri
		transform.position = vNewPosition;
		}
	}
	#endregion

	public virtual void VirtualStart()
	{
		
	}
	
	public virtual void VirtualUpdate()
	{
		
	}

	public virtual void RunAnimation(int iType)
	{

	}
}
