using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks live zombies and the bonus item in three lane lists (1 left, 2 center, 3 right); lane
/// list position, not spawn order, decides which object a shot reaches.
/// </summary>
public class ManagerZombie : MonoBehaviour {

	#region PRIVATE_VARIABLE
	private ArrayList m_alZombieAtLeft;
	private ArrayList m_alZombieAtCenter;
	private ArrayList m_alZombieAtRight;

	private bool m_bCanChangeLine;

	private static ManagerZombie m_instance = null;
	#endregion

	#region PROPERTY
	public ArrayList ZombieAtLeft {
		get { return m_alZombieAtLeft; }
		set { m_alZombieAtLeft = value; }
	}
	
	public ArrayList ZombieAtCenter {
		get { return m_alZombieAtCenter; }
		set { m_alZombieAtCenter = value; }
	}
	
	public ArrayList ZombieAtRight {
		get { return m_alZombieAtRight; }
		set { m_alZombieAtRight = value; }
	}

	public bool CanChangeLine {
		get { return m_bCanChangeLine; }
		set { m_bCanChangeLine = value; }
	}

	/// <summary>
	/// Looked up lazily in the scene on first access, so it returns null if no ManagerZombie exists
	/// yet.
	/// </summary>
	public static ManagerZombie ShareInstance {
		get {
			if(m_instance == null)
			{
				m_instance = FindObjectOfType(typeof(ManagerZombie)) as ManagerZombie;
			}
			return m_instance;
		}

	}
	#endregion
	
	#region PUBLIC_VARIABLE
	private float m_fTimeRandomZombie;
	public float TimeRandomZombie {
		get{ return m_fTimeRandomZombie; }
		set{ m_fTimeRandomZombie = value; }
	}

	public GameObject m_goZombieNormal;
	public GameObject m_goZombieSmallAndFast;
	public GameObject m_goZombieBigAndSlow;
	public GameObject m_goSpecialItem;
	public GameObject m_goPlayer;

	private GameObject m_goNewSpecialItem;

	GameController m_scriptGameController;
	Gun m_scriptGun;
	
	private float m_fCountTimeRandomZombie;
	private float m_fCountTimeFindNearestZombie;
	private float m_fCountTimeForSpecialItem;

	//khoang cach toi thieu giua player va zombie 
	//neu khoang cach nho hon gia tri nay giua hai GameObject thi se gameover game
	private float m_fDistanceMinBetweenPlayerAndZombie;
	//bat dau thoi gian dem nguoc ke tu luc nao
	private float m_fTimeAddSpecialItem;
	private float m_fTimeExistSpecialItem;
	private bool m_isFirstTimeAddSpecialItem;
	private bool m_isExistSpecialItem;
	//the game is already being ended, so only the first zombie in reach bites
	private bool m_isCallingEndGame;

	//index of special item
	private int m_iSpecialItemIndex;
	//line of special item
	private int m_iSpecialItemAtLine;
	//score must archieve to be added special item
	private int m_iMinScoreAddSpecialItem;

	public AudioSource as_bgGetSpecialItem;

	//Index chua thu tu cua Zombie o Left gan player nhat
	private int m_iTheNearestZombieAtLeft;
	//Index chua thu tu cua Zombie o Right gan player nhat
	private int m_iTheNearestZombieAtRight;
	//Index chua thu tu cua Zombie o Center gan player nhat
	private int m_iTheNearestZombieAtCenter;
	#endregion

	#region PUBLIC_FUNCTION
	// Use this for initialization
	void Start () {
		m_bCanChangeLine = false;

		//Khoi tao mang chua cac lai Zombie
		m_alZombieAtLeft = new ArrayList();
		m_alZombieAtRight = new ArrayList();
		m_alZombieAtCenter = new ArrayList();

		m_scriptGameController = GameController.ShareInstance;
		m_scriptGun = Gun.ShareInstance;

		//Khoi tao dem cuc dai sau bao lau thi sinh zombie 
		m_fCountTimeRandomZombie = 0;
		// Starts at 7 so the proximity check waits 7 seconds after start; each shot later resets
		// it to 0.5 in FindZombieGetHit.
		m_fCountTimeFindNearestZombie = 7;
		m_fCountTimeForSpecialItem = 0;

		m_fTimeRandomZombie = 1.7f;

		// Once the score reaches 30, a new bonus item appears every 55 seconds of counted time and
		// stays for 5 seconds.
		m_fTimeAddSpecialItem = 55;
		m_fTimeExistSpecialItem = 5;

		// Game-over distance; the center lane uses 10 directly, the side lanes use 12 (this plus
		// 2).
		m_fDistanceMinBetweenPlayerAndZombie = 10;

		// -1 means no nearest index has been computed yet; AddSpecialItem checks for it before
		// indexing.
		m_iTheNearestZombieAtCenter = -1;
		m_iTheNearestZombieAtLeft = -1;
		m_iTheNearestZombieAtRight = -1;

		m_iMinScoreAddSpecialItem = 30;

		m_iSpecialItemIndex = -1;

		m_isExistSpecialItem = false;
		m_isFirstTimeAddSpecialItem = false;
		m_isCallingEndGame = false;

		m_goNewSpecialItem = null;
	}
	
	// Update is called once per frame
	void Update () {
		if (m_scriptGameController.IsGameOver)
			return;

		//Sau 1 khoang thoi gian nhat dinh thi se goi ham ktr zombie gan nhat 
		//khi zombie bat dau tan cong player
		m_fCountTimeFindNearestZombie -= Time.deltaTime;
		// The countdown is never reset here, so once below zero the check runs every frame until a
		// shot sets it back to 0.5.
		if (m_fCountTimeFindNearestZombie < 0)
		{
			if (m_alZombieAtLeft.Count != 0)
			{
				FindZombieNearest(1);
				// FindZombieNearest sets the index to 0 or higher whenever the list is non-empty,
				// so this read is in range.
				GameObject go = m_alZombieAtLeft[m_iTheNearestZombieAtLeft] as GameObject;
				Vector3 vDistance = go.transform.position - m_goPlayer.transform.position;
				// Side lanes use a 2-unit larger threshold than the center, e.g. a side zombie 11
				// units away ends the game but a center one does not.
				if (vDistance.magnitude < (m_fDistanceMinBetweenPlayerAndZombie + 2))
				{
					// A coroutine can start here each frame while the zombie stays close, and
					// FindZombieNearest may start more; only the first one ends the game.
					StartCoroutine(CallEndGame(go.GetComponent<Zombie>()));
				}			
			}
			if (m_alZombieAtCenter.Count != 0)
			{
				FindZombieNearest(2);
				GameObject go = m_alZombieAtCenter[m_iTheNearestZombieAtCenter] as GameObject;
				Vector3 vDistance = go.transform.position - m_goPlayer.transform.position;
				if (vDistance.magnitude < m_fDistanceMinBetweenPlayerAndZombie)
				{
					StartCoroutine(CallEndGame(go.GetComponent<Zombie>()));
				}	
				
			}
			if (m_alZombieAtRight.Count != 0)
			{
				FindZombieNearest(3);
				GameObject go = m_alZombieAtRight[m_iTheNearestZombieAtRight] as GameObject;
				Vector3 vDistance = go.transform.position - m_goPlayer.transform.position;
				if (vDistance.magnitude < (m_fDistanceMinBetweenPlayerAndZombie + 2))
				{
					StartCoroutine(CallEndGame(go.GetComponent<Zombie>()));
				}	
			}
		}

		// Spawn timer: one zombie per interval, e.g. 1.7 s at the start and 0.3 s at scores 100 to
		// 199.
		m_fCountTimeRandomZombie += Time.deltaTime;
		if (m_fCountTimeRandomZombie >  m_fTimeRandomZombie)
		{
			m_fCountTimeRandomZombie = 0;
			AddNewZombie();
		}

		//Tang do kho zombie
		if (10 <= m_scriptGameController.Score && m_scriptGameController.Score < 30)
		{
			m_fTimeRandomZombie = 1.2f;
		}
		else if (30 <= m_scriptGameController.Score && m_scriptGameController.Score < 50)
		{
			m_fTimeRandomZombie = 0.9f;
		}
		else if (50 <= m_scriptGameController.Score && m_scriptGameController.Score < 70)
		{
			m_fTimeRandomZombie = 0.7f;
		}
		else if (70 <= m_scriptGameController.Score && m_scriptGameController.Score < 100)
		{
			m_fTimeRandomZombie = 0.5f;
		}
		else if (100 <= m_scriptGameController.Score && m_scriptGameController.Score < 200)
		{
			m_fTimeRandomZombie = 0.3f;
		}

		//bat dau dem thoi gian de tao left biet tan cong player
		if (m_scriptGameController.Score >= m_iMinScoreAddSpecialItem)
		{
			m_fCountTimeForSpecialItem += Time.deltaTime;
		}

		if (!m_isExistSpecialItem)
		{
			//add left biet tan cong player
			if (m_fCountTimeForSpecialItem > m_fTimeAddSpecialItem || (m_scriptGameController.Score == m_iMinScoreAddSpecialItem && !m_isFirstTimeAddSpecialItem))
			{
				AddSpecialItem();
				// The same counter times both the wait before appearing and the 5-second lifetime,
				// so it is reset on every state change.
				m_fCountTimeForSpecialItem = 0;
				m_isExistSpecialItem = true;
				m_isFirstTimeAddSpecialItem = true;
			}
		}
		else
		{
			if (m_fCountTimeForSpecialItem > m_fTimeExistSpecialItem)
			{
				// The item's list index may have shifted after removals or lane changes, so it is
				// searched again before removal.
				this.FindPositionSpecialItem(m_iSpecialItemAtLine);
				//remove left biet
				this.RemoveSpecialItem(m_iSpecialItemAtLine);
				m_isExistSpecialItem = false;
				m_fCountTimeForSpecialItem = 0;
			}
		}
	}
	
	//remove special item from at line iLine
	//iLine : 1, 2, 3 refers to left, center, right
	private void RemoveSpecialItem(int iLine)
	{
		// Relies on m_iSpecialItemIndex being set by FindPositionSpecialItem just before; -1 would
		// throw on RemoveAt.
		GameObject go = null;
		switch(iLine)
		{
		case 1:
		{
			go = m_alZombieAtLeft[m_iSpecialItemIndex] as GameObject;
			m_alZombieAtLeft.RemoveAt (m_iSpecialItemIndex);
			break;
		}
		case 2:
		{
			go = m_alZombieAtCenter[m_iSpecialItemIndex] as GameObject;
			m_alZombieAtCenter.RemoveAt(m_iSpecialItemIndex);
			break;
		}
		default:
		{
			go = m_alZombieAtRight[m_iSpecialItemIndex] as GameObject;
			m_alZombieAtRight.RemoveAt(m_iSpecialItemIndex);
			break;
		}
		}
		
		// Reset after use so a stale index is not reused for the next item.
		m_iSpecialItemIndex = -1;
		Destroy (go);
		Debug.Log ("remove special item");
	}

	//add new special item
	private void AddSpecialItem()
	{
		//Them vao trong scene
		m_goNewSpecialItem = null;
		m_goNewSpecialItem = Instantiate(m_goSpecialItem, Vector3.zero, m_goSpecialItem.transform.rotation) as GameObject;
		m_goNewSpecialItem.tag = "SpecialItem";
		
		//Ngau nhien chon zombie nam o line nao
		m_iSpecialItemAtLine = Random.Range(1, 4);
		m_goNewSpecialItem.gameObject.GetComponent<Zombie>().ZombieAtLine = m_iSpecialItemAtLine;
		
		switch(m_iSpecialItemAtLine)
		{
		case 3:
		{
			// Places the item 7 units in z before the last known nearest zombie in the lane, or at
			// z -1 if none is known.
			if (m_iTheNearestZombieAtRight != -1 && m_alZombieAtRight.Count != 0)
			{
				GameObject goZombie = m_alZombieAtRight[m_iTheNearestZombieAtRight] as GameObject;
				m_goNewSpecialItem.transform.position = new Vector3(5.5f, 4, goZombie.transform.position.z - 7);
			}
			else
			{
				m_goNewSpecialItem.transform.position = new Vector3(5.5f, 4, -1);
			}
			//ArrayList.Add
			m_alZombieAtRight.Add(m_goNewSpecialItem);
			break;
		}
		
		case 2:
		{
			if (m_iTheNearestZombieAtCenter != -1 && m_alZombieAtCenter.Count != 0)
			{
				GameObject goZombie = m_alZombieAtCenter[m_iTheNearestZombieAtCenter] as GameObject;
				m_goNewSpecialItem.transform.position = new Vector3(0, 4, goZombie.transform.position.z - 7);
			}
			else
			{
				m_goNewSpecialItem.transform.position = new Vector3(0, 4, -1);
			}
			//ArrayList.Add
			m_alZombieAtCenter.Add(m_goNewSpecialItem);
			break;
		}
		
		default:
		{
			if (m_iTheNearestZombieAtLeft != -1 && m_alZombieAtLeft.Count != 0)
			{
				GameObject goZombie = m_alZombieAtLeft[m_iTheNearestZombieAtLeft] as GameObject;
				m_goNewSpecialItem.transform.position = new Vector3(-5.5f, 4, goZombie.transform.position.z - 7);
			}
			else
			{
				m_goNewSpecialItem.transform.position = new Vector3(-5.5f, 4, -1);
			}
			//ArrayList.Add
			m_alZombieAtLeft.Add(m_goNewSpecialItem);
			break;
		}
		}
	}
	//Add Zombie Moi
	private void AddNewZombie()
	{
		// Before 10 points only normal zombies spawn, from 10 to 19 normal or small/fast, and from
		// 20 all three kinds.
		GameObject m_goNewZombie = null;
		//Ngau nhien zombie se Spawn la loai zombie nao
		int iKind = 1;
		if (m_scriptGameController.Score < 10)
		{
			iKind = 1;
		}
		else if (m_scriptGameController.Score < 20)
		{
			iKind = Random.Range(1, 3);
		}
		else
		{
			iKind = Random.Range(1, 4);
		}
		
		switch(iKind)
		{
		case 3:
		{
			m_goNewZombie = Instantiate(m_goZombieBigAndSlow, new Vector3(0, 0, 0), m_goZombieBigAndSlow.transform.rotation) as GameObject;
			break;
		}
			
		case 2:
		{
			m_goNewZombie = Instantiate(m_goZombieSmallAndFast, new Vector3(0, 0, 0), m_goZombieSmallAndFast.transform.rotation) as GameObject;
			break;
		}
		default:
		{
			m_goNewZombie = Instantiate(m_goZombieNormal, new Vector3(0, 0, 0), m_goZombieNormal.transform.rotation) as GameObject;
			break;
		}
		}

		//Ngau nhien chon zombie nam o line nao
		int iLine = Random.Range(1, 4);
		Zombie scriptZombie = m_goNewZombie.gameObject.GetComponent<Zombie>();
		scriptZombie.ZombieAtLine = iLine;
		switch(iLine)
		{
		case 3:
		{
			m_goNewZombie.transform.position = new Vector3(5.5f, 0, 0);
			m_alZombieAtRight.Add(m_goNewZombie);
			break;
		}
		
		case 2:
		{
			m_goNewZombie.transform.position = new Vector3(0, 0, 0);
			m_alZombieAtCenter.Add(m_goNewZombie);
			break;
		}
		
		default:
		{
			m_goNewZombie.transform.position = new Vector3(-5.5f, 0, 0);
			m_alZombieAtLeft.Add(m_goNewZombie);
			break;
		}
		}
	}
	
	//Tim zombie bi ban trung 
	public void FindZombieGetHit(int iLine)
	{
		//update firering, countdown again time to call FindZombieNearest()
		m_fCountTimeFindNearestZombie = 0.5f;
		
		FindZombieNearest(iLine);
		switch(iLine)
		{
		case 1:
		{
			// A shot into an empty lane does nothing, not even turning the player.
			if (m_alZombieAtLeft.Count != 0)
			{
				GameObject go = m_alZombieAtLeft[m_iTheNearestZombieAtLeft] as GameObject;
				m_goPlayer.transform.LookAt(go.transform);

				//neu bi ban trung binh xong
				//bien mat luon
				if (go.tag == "SpecialItem")
				{
					m_scriptGun.IsMachineGun = true;
					m_isExistSpecialItem = false;
					m_fCountTimeForSpecialItem = 0;
					if (m_scriptGameController.IsSound)
					{
						as_bgGetSpecialItem.Play();
						m_scriptGameController.PlaySound(2);
					}
					m_alZombieAtLeft.RemoveAt(m_iTheNearestZombieAtLeft);
					Destroy(go);
				}
				else
				{
					Zombie scri = go.GetComponent<Zombie>();
					// Only a zombie on its last hit leaves the lane list and scores; a tougher one
					// stays targetable and its own RunAnimation lowers NumOfHit.
					if (scri.NumOfHit == 1)
					{
						// Locked before removal and animation so the zombie is marked dead while
						// its hit animation plays.
						scri.IsLock = true;
						m_alZombieAtLeft.RemoveAt(m_iTheNearestZombieAtLeft);
						m_scriptGameController.Score += 1;
					}
					Debug.Log("kind of zombie : " + scri.KindOfZombie);
					scri.RunAnimation((int)ZOMBIE_ANIMATION_TYPE.HIT);
				}
				
			}
			break;
		}
		
		case 2:
		{
			if (m_alZombieAtCenter.Count != 0)
			{
				GameObject go = m_alZombieAtCenter[m_iTheNearestZombieAtCenter] as GameObject;
				m_goPlayer.transform.LookAt(go.transform);
				
				//neu bi ban trung binh xong
				//bien mat luon
				if (go.tag == "SpecialItem")
				{
					m_scriptGun.IsMachineGun = true;
					m_isExistSpecialItem = false;
					m_fCountTimeForSpecialItem = 0;
					if (m_scriptGameController.IsSound)
					{
						as_bgGetSpecialItem.Play();
						m_scriptGameController.PlaySound(2);
					}
					m_alZombieAtCenter.RemoveAt(m_iTheNearestZombieAtCenter);
					Destroy(go);
				}
				else
				{
					Zombie scri = go.GetComponent<Zombie>();
					if (scri.NumOfHit == 1)
					{
						scri.IsLock = true;
						m_alZombieAtCenter.RemoveAt(m_iTheNearestZombieAtCenter);
						m_scriptGameController.Score += 1;
					}
					Debug.Log("kind of zombie : " + scri.KindOfZombie);
					scri.RunAnimation((int)ZOMBIE_ANIMATION_TYPE.HIT);
				}
				
			}
			break;
		}
		
		default:
		{
			if (m_alZombieAtRight.Count != 0)
			{
				GameObject go = m_alZombieAtRight[m_iTheNearestZombieAtRight] as GameObject;
				m_goPlayer.transform.LookAt(go.transform);
				
				//neu bi ban trung binh xong
				//bien mat luon
				if (go.tag == "SpecialItem")
				{
					m_scriptGun.IsMachineGun = true;
					m_isExistSpecialItem = false;
					m_fCountTimeForSpecialItem = 0;
					if (m_scriptGameController.IsSound)
					{
						as_bgGetSpecialItem.Play();
						m_scriptGameController.PlaySound(2);
					}
					m_alZombieAtRight.RemoveAt(m_iTheNearestZombieAtRight);
					Destroy(go);
				}
				else
				{
					Zombie scri = go.GetComponent<Zombie>();
					if (scri.NumOfHit == 1)
					{
						scri.IsLock = true;
						m_alZombieAtRight.RemoveAt(m_iTheNearestZombieAtRight);
						m_scriptGameController.Score += 1;
					}
					Debug.Log("kind of zombie : " + scri.KindOfZombie);
					scri.RunAnimation((int)ZOMBIE_ANIMATION_TYPE.HIT);
				}
				
			}
			
			break;
		}
		}
	}
	
	//Hàm tìm con Zombie có khoảng cách gần player nhất
	public void FindZombieNearest(int iLine)
	{
		switch(iLine)
		{
		case 1:
		{
			// With one element the loop is skipped and index 0 is the nearest; an empty list still
			// leaves 0, so callers check Count first.
			m_iTheNearestZombieAtLeft = 0;
			for(int i = 1 ; i < m_alZombieAtLeft.Count ; i++)
			{
				GameObject goCurrentZombie = m_alZombieAtLeft[i] as GameObject;
				GameObject goTheNearestZombie = m_alZombieAtLeft[m_iTheNearestZombieAtLeft] as GameObject;
				
				Vector3 vDistanceCurrentZombieAndPlayer = goCurrentZombie.transform.position - m_goPlayer.transform.position;
				Vector3 vDistanceTheNearestZombieAndPlayer = goTheNearestZombie.transform.position - m_goPlayer.transform.position;
				
				//khoang cach tu zombie di chuyen den player
				float fCurrentZombieDistance = vDistanceCurrentZombieAndPlayer.magnitude;
				
				//khoang cach tu zombie dung gan player nhat den player
				if(fCurrentZombieDistance < vDistanceTheNearestZombieAndPlayer.magnitude)
				{
					if (fCurrentZombieDistance > m_fDistanceMinBetweenPlayerAndZombie + 2)
					{	
						m_iTheNearestZombieAtLeft = i;
					}
					else
					{
						m_iTheNearestZombieAtLeft = i;
						StartCoroutine(CallEndGame(goCurrentZombie.GetComponent<Zombie>()));
					}
				}
			}
			break;
		}
		
		case 2:
		{
			m_iTheNearestZombieAtCenter = 0;
			for(int i = 1 ; i < m_alZombieAtCenter.Count ; i++)
			{
				GameObject goCurrentZombie = m_alZombieAtCenter[i] as GameObject;
				GameObject goTheNearestZombie = m_alZombieAtCenter[m_iTheNearestZombieAtCenter] as GameObject;
				
				Vector3 vDistanceCurrentZombieAndPlayer = goCurrentZombie.transform.position - m_goPlayer.transform.position;
				Vector3 vDistanceTheNearestZombieAndPlayer = goTheNearestZombie.transform.position - m_goPlayer.transform.position;
				
				//khoang cach tu zombie di chuyen den player
				float fCurrentZombieDistance = vDistanceCurrentZombieAndPlayer.magnitude;
				
				//khoang cach tu zombie dung gan player nhat den player
				if(fCurrentZombieDistance < vDistanceTheNearestZombieAndPlayer.magnitude)
				{
					if (fCurrentZombieDistance > m_fDistanceMinBetweenPlayerAndZombie)
					{	
						m_iTheNearestZombieAtCenter = i;
					}
					else
					{
						m_iTheNearestZombieAtCenter = i;
						StartCoroutine(CallEndGame(goCurrentZombie.GetComponent<Zombie>()));
					}
				}
			}
			break;
		}
		
		default:
		{
			m_iTheNearestZombieAtRight = 0;
			for(int i = 1 ; i < m_alZombieAtRight.Count ; i++)
			{
				GameObject goCurrentZombie = m_alZombieAtRight[i] as GameObject;
				GameObject goTheNearestZombie = m_alZombieAtRight[m_iTheNearestZombieAtRight] as GameObject;
				
				Vector3 vDistanceCurrentZombieAndPlayer = goCurrentZombie.transform.position - m_goPlayer.transform.position;
				Vector3 vDistanceTheNearestZombieAndPlayer = goTheNearestZombie.transform.position - m_goPlayer.transform.position;
				
				//khoang cach tu zombie di chuyen den player
				float fCurrentZombieDistance = vDistanceCurrentZombieAndPlayer.magnitude;
				
				//khoang cach tu zombie dung gan player nhat den player
				if(fCurrentZombieDistance < vDistanceTheNearestZombieAndPlayer.magnitude)
				{
					if (fCurrentZombieDistance > m_fDistanceMinBetweenPlayerAndZombie + 2)
					{	
						m_iTheNearestZombieAtRight = i;
					}
					else
					{
						m_iTheNearestZombieAtRight = i;
						StartCoroutine(CallEndGame(goCurrentZombie.GetComponent<Zombie>()));
					}
				}
			}
			break;
		}
		}
	}

	//Tim special item den ham iLine
	public void FindPositionSpecialItem(int iLine)
	{
		switch(iLine)
		{
		case 1:
		{
			for (int i = 0 ; i < m_alZombieAtLeft.Count ; i++)
			{
				GameObject go = m_alZombieAtLeft[i] as GameObject;
				if (go.tag == "SpecialItem")
				{
					m_iSpecialItemIndex = i;
					Debug.Log ("m_iSpecialItemIndex : " + m_iSpecialItemIndex + "; m_iTheNearestZombieAtLeft " + m_iTheNearestZombieAtLeft);
				}
			}
			break;
		}
		
		case 2:
		{
			for (int i = 0 ; i < m_alZombieAtCenter.Count ; i++)
			{
				GameObject go = m_alZombieAtCenter[i] as GameObject;
				if (go.tag == "SpecialItem")
				{
					m_iSpecialItemIndex = i;
					Debug.Log ("m_iSpecialItemIndex : " + m_iSpecialItemIndex + "; m_iTheNearestZombieAtCenter " + m_iTheNearestZombieAtCenter);
				}
			}
			break;
		}
		
		default:
		{
			for (int i = 0 ; i < m_alZombieAtRight.Count ; i++)
			{
				GameObject go = m_alZombieAtRight[i] as GameObject;
				if (go.tag == "SpecialItem")
				{
					m_iSpecialItemIndex = i;
					Debug.Log ("m_iSpecialItemIndex : " + m_iSpecialItemIndex + "; m_iTheNearestZombieAtRight " + m_iTheNearestZombieAtRight);
				}
			}
			break;
		}
		}
	}

	//neu khoang cach giua zombie va player min theo do tan cong player
	//output : call end game
	IEnumerator CallEndGame(Zombie script)
	{
		Debug.Log("-----------------------------------------CallEndGame");
		if (m_isCallingEndGame)
			yield break;
		m_isCallingEndGame = true;
		script.RunAnimation((int)ZOMBIE_ANIMATION_TYPE.BITE);
		// Read after RunAnimation, which may set this wait time to the bite clip length.
		float fWaitTime = m_scriptGameController.WaitTimeBeforeEndGame;
			
		//wait for animation stop
		yield return new WaitForSeconds(fWaitTime);
		
		m_scriptGameController.IsGameOver = true;
		m_scriptGameController.PlaySound(3);
		yield return new WaitForSeconds(2);
		m_scriptGameController.GameOver();
	}
	#endregion
}
