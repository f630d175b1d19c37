/*
 * Persistent singleton that drives the menu screens. It picks a device layout class from the
 * screen shape, loads each menu screen's controls from an XML text resource, and draws the current
 * screen plus an optional overlay on every GUI pass. Scenes ask for changes through a delegate
 * bound to LoadScene. LoadScene either replaces the full screen or, for later scene types, shows
 * an overlay or calls an action on _advManager. The game scene is loaded additively and comes back
 * through the static Call methods, which rely on the instance set in Awake.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Xml;
using System.IO;

public class kSceneManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake. The static helpers dereference it, so they must not run before that.
	/// </summary>
	private static kSceneManager s_Instance;

	private enum kDeviceType
	{
		None,
		iOS,
		iOS4,
		iOS5,
		Android_3_4_360,
		Android_3_4_768,
		Android_3_5_480,
		Android_3_5_768,
		Android_HD_540,
		Android_HD_720
	}
	
	private bool _isTouchDevice;
    private kDeviceType _type;

	private int _score;
	
	private kSceneType _lastSceneType;
	private kSceneType _curSceneType;
	private kSceneData _curScene;
	private kSceneData _stopScene;
	
	private kSceneDelegate _delegate;

	[SerializeField]
	private kAdvManager _advManager;

    public bool isSoundOn;
	
	public static kSceneManager instance
	{
		get { return s_Instance; }
	}
    
	static public bool getCurrentSoundOn()
	{
        return s_Instance.isSoundOn;
	}


	
	static public void CallChangeTopScene()
	{
		s_Instance.ChangeTopScene();
	}
	static public void CallChangeResultScene(int score)
	{
		s_Instance.ChangeResultScene(score);
	}

	public void Awake() 
	{
		Debug.Log ("kSceneManager - Awake()");
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			_isTouchDevice = true;
		}
		else {
			_isTouchDevice = false;
		}


			
		// A second manager destroys its own object, so only the first one survives scene loads.
		if(s_Instance == null)
		{
			s_Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else {
			Destroy(gameObject);
		}

        isSoundOn = false; 
	}
	
	// Use this for initialization
	void Start()
	{
		// Bound once here. Every scene built by ParseXML receives this delegate, so their buttons
		// call LoadScene.
		_delegate = new kSceneDelegate(LoadScene);
		_lastSceneType = kSceneType.None;
		
		_type = getDeviceType();
		
		Debug.Log ("kSceneManager - Start() - Type: " + _type);
		
		_stopScene = null;
		
		LoadScene(kSceneType.TopScene);
	}

	// Update is called once per frame
	void Update ()
	{
		bool isTouch;
		if (_isTouchDevice)
		{
			// Only the first touch starting this frame counts as a tap; on other platforms a left
			// mouse press stands in.
			isTouch = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
		}
		else {
			isTouch = Input.GetMouseButtonDown(0);
		}
		
		if (isTouch)
		{
			// Load
			if (_curSceneType == kSceneType.ManualScene)
			{
				// A tap anywhere on the manual screen returns to the screen shown before it.
				LoadScene(_lastSceneType);
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(_curSceneType == kSceneType.TopScene)
			{
				// Escape on the top screen calls showExitPostUp and on the result screen returns
				// to the top screen; other screens ignore it.
				_advManager.showExitPostUp();
			}
			else if (_curSceneType == kSceneType.ResultScene)
			{
				LoadScene(kSceneType.TopScene);
			}
		}
	}
	
	public void OnGUI()
	{
		if (_curScene != null)
		{
			_curScene.OnGUI();	
		}

		// The stop overlay is drawn after the current scene, so it appears on top.
		if (_stopScene != null)
		{
			_stopScene.OnGUI();
		}
	}
	
	public void ChangeResultScene(int score)
	{
		Debug.Log ("kSceneManager - ChangeResultScene(" + score + ")");
		
		// Destroys every object except this manager and _advManager, matched by name, which clears
		// the game scene before the result screen is parsed.
		DefaultScene();
		// LoadScene must build a kResultScene here, because the next line casts _curScene and
		// calls setScore on it.
		LoadScene(kSceneType.ResultScene);
		(_curScene as kResultScene).setScore(score);
		
		_advManager.sendScore(score);

		// Kept for the later overlay actions that pass _score to _advManager.
		_score = score;
	}
	
	public void ChangeTopScene() {
		Debug.Log ("kSceneManager - ChangeTopScene()");
		
		DefaultScene();
		LoadScene(kSceneType.TopScene);
	}
	
	private kDeviceType getDeviceType() {
		kDeviceType type = kDeviceType.None;
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		float deviceWidth = Mathf.Min(screenWidth, screenHeight);
		
		float ratio = 0;
		// The ratio is long side over short side, so orientation does not matter. For example,
		// 768x1024 gives 1.33 and Android_3_4_768, 800x1280 gives 1.6 and Android_3_5_768, and
		// 1080x1920 gives 1.78 and Android_HD_720.
		if (screenHeight > screenWidth) 
		{
			ratio = screenHeight / screenWidth;
		}
		else {
			ratio = screenWidth / screenHeight;
		}

		Debug.Log("kSceneManager - getDeviceType - ratios: " + ratio + " width: " + screenWidth + " height: " + screenHeight);
		
		if (ratio < 1.5f)
		{
            type = (deviceWidth >= 7.68e+02f) ? kDeviceType.Android_3_4_768 : kDeviceType.Android_3_4_360;			
		}
		else if (ratio < 1.6f)
		{
            type = (deviceWidth >= 6.4e+02f) ? kDeviceType.Android_HD_720 : kDeviceType.Android_HD_540;			
		}
		else if (ratio < 1.7f)
		{
            type = (deviceWidth >= 7.68e+02f) ? kDeviceType.Android_3_5_768 : kDeviceType.Android_3_5_480;			
		}
		else {
            type = (deviceWidth >= 7.2e+02f) ? kDeviceType.Android_HD_720 : kDeviceType.Android_HD_540;			
		}

		Debug.Log("SceneType: " + type);

		return type;
	}
	
	private string xmlFilename(kSceneType sceneType)
	{
		string result = null;
		if (sceneType == kSceneType.StopScene)
		{
			result = "Basecode/Datas/StopScene";	
		}
		else {
			// Enum names form the path, so TopScene on an Android_HD_720 screen loads
			// Basecode/Datas/TopScene_Android_HD_720. The stop overlay uses one file for every
			// device.
			result = "Basecode/Datas/" + sceneType + "_" + _type;
		}

		return result;
	}
	
	private void LoadScene(kSceneType sceneType)
	{
		// Types before StopScene are full screens that replace the current one. Later types are
		// overlays or external actions that keep the current screen and _lastSceneType.
		if (sceneType < kSceneType.StopScene)
		{
			_curScene = null;
			_stopScene = null;
			
			// Recording the previous type first lets the manual screen's tap and the GASendEvent
			// calls know which screen came before.
			_lastSceneType = _curSceneType;
			_curSceneType = sceneType;
			
			_advManager.hideAll();
			
			if (_curSceneType == kSceneType.GameScene)
			{
				// The game scene has no XML layout, so _curScene stays null and this manager draws
				// nothing while it plays.
				Application.LoadLevelAdditive("GameScene");
				
				_advManager.showAdvPlayScene();

				if (_lastSceneType == kSceneType.TopScene)
				{
					_advManager.GASendEvent(kGAViewType.top, kGALabelType.EventPlayID);
				}
				else if (_lastSceneType == kSceneType.ResultScene) {
					_advManager.GASendEvent(kGAViewType.result, kGALabelType.EventReplayID);
				}
				
				_advManager.GASendView(kGAViewType.play);
			}
			else {
				_curScene = ParseXML(_curSceneType);
			}
		}
		else if (_advManager != null) {
			if (sceneType == kSceneType.StopScene) {
				_stopScene = ParseXML (kSceneType.StopScene);
			}
			
			if (sceneType == kSceneType.ReviewScene)
			{
				_advManager.showReview();
				_advManager.GASendEvent(kGAViewType.top, kGALabelType.EventReviewID);
			}
			else if (sceneType == kSceneType.GamefeatScene)
			{
				_advManager.showGameFeat();
			}
			else if (sceneType == kSceneType.TwitterScene)
			{
				_advManager.showTwitter();
				_advManager.GASendEvent(kGAViewType.top, kGALabelType.EventTwitterID);
			}
			else if (sceneType == kSceneType.TwitterShareScoreScene)
			{
				_advManager.showTwitter(_score);
				_advManager.GASendEvent(kGAViewType.top, kGALabelType.EventTwitterID);
			}
			else if (sceneType == kSceneType.MiberixScene)
			{
				_advManager.ShowMiberixGame();
				
				// Overlays leave _curSceneType unchanged, so it still names the screen underneath.
				if(_curSceneType == kSceneType.TopScene)
				{
					_advManager.GASendEvent(kGAViewType.top, kGALabelType.EventMiberixID);
				}
				else if( _curSceneType == kSceneType.ResultScene)
				{
					_advManager.GASendEvent(kGAViewType.result, kGALabelType.EventMiberixID);
				}
				
				_advManager.GASendView(kGAViewType.miberixgames);
			}
			else if (sceneType == kSceneType.RankingScene)
			{
				_advManager.ShowLeaderboard();
				_advManager.GASendEvent(kGAViewType.top, kGALabelType.EventRankingID);
				_advManager.GASendView(kGAViewType.ranking);
			}
			else if (sceneType == kSceneType.GameSelectScene)
			{
				_advManager.ShowGameSelect();
			}
			else if (sceneType == kSceneType.LineScene)
			{
				_advManager.showLine(_score);
			}
		}

	}
	
	private void DefaultScene()
	{
		UnityEngine.Object[] objs = FindObjectsOfType(typeof(GameObject));

		foreach (UnityEngine.Object obj in objs)
		{
			if (obj.name != _advManager.name && obj.name != name)	{
				GameObject.Destroy (obj);
			}
		}
	}

	private kSceneData ParseXML(kSceneType sceneType)
	{
		kSceneData curData = null;
		string filename = xmlFilename(sceneType);

		Debug.Log (filename);
		TextAsset _textAsset = (TextAsset)Resources.Load(filename);
		XmlReader xmlReader = XmlReader.Create(new StringReader(_textAsset.text));
		
		int curIndex = 0;
		while (xmlReader.Read())
		{
			// End tags also report their name but carry no attributes, so the attribute checks
			// skip them.
			if (xmlReader.Name == "control")
			{
				if (xmlReader.AttributeCount != 0)
				{
					// Controls take consecutive slots in document order, starting from 0 again
					// after each Scene element.
					int ctrlIndex = curIndex;
					kControlType type = (kControlType)int.Parse(xmlReader.GetAttribute("type"));
					if (type == kControlType.Image)
					{
						curData.AddImage(ctrlIndex, type, xmlReader.GetAttribute("filename"), xmlReader.GetAttribute("rect"), int.Parse(xmlReader.GetAttribute("actionIndex")));
					}
					else if ( type == kControlType.AnimationImage)
					{
						curData.AddAnimationImage (ctrlIndex, type, xmlReader.GetAttribute("array"), xmlReader.GetAttribute("rect"), int.Parse (xmlReader.GetAttribute ("actionIndex")), float.Parse(xmlReader.GetAttribute("duration")));
					}
					else if (type == kControlType.Button)
					{
						curData.AddButton(ctrlIndex, type, xmlReader.GetAttribute("filename"), xmlReader.GetAttribute("rect"), int.Parse(xmlReader.GetAttribute("actionIndex")));
					}
					else if (type == kControlType.SwitchButton)
					{
						kSwitchButton switchBn;
						switchBn = curData.AddSwitchButton(ctrlIndex, type, xmlReader.GetAttribute("filenameon"), xmlReader.GetAttribute("filenameoff"), xmlReader.GetAttribute("rect"), int.Parse(xmlReader.GetAttribute("actionIndex")));
						// On the top screen each switch button starts from isSoundOn instead of
						// off.
						if (_curSceneType == kSceneType.TopScene)
						{
                            switchBn.Change(isSoundOn);
						}
					}
					
					curIndex++;
				}
			}
			else if (xmlReader.Name == "Scene")
			{
				// The Scene element must come before its controls, because they are added to the
				// object created here. A scene type with no branch below leaves curData null.
				if (xmlReader.AttributeCount != 0)
				{
					curIndex = 0;
					
					int count = int.Parse(xmlReader.GetAttribute("count"));
					string size = xmlReader.GetAttribute("size");
					
					if (sceneType == kSceneType.TopScene)
					{
						curData = new kTopScene(count, size);
						_advManager.showAdvTopScene();

						if (_lastSceneType == kSceneType.ResultScene)
						{
							_advManager.GASendEvent(kGAViewType.result, kGALabelType.EventTopID);
						}
						else if( _lastSceneType == kSceneType.RankingScene)
						{
							_advManager.GASendEvent(kGAViewType.ranking, kGALabelType.EventBackID);
						}

						_advManager.GASendView(kGAViewType.top);
					}
					else if (sceneType == kSceneType.ManualScene)
					{
						curData = new kManualScene(count, size);
						_advManager.showAdvManualScene();
						
						_advManager.GASendEvent(kGAViewType.top, kGALabelType.EventHowToID);
						_advManager.GASendView(kGAViewType.howto);
					}
					else if (sceneType == kSceneType.ResultScene)
					{
						curData = new kResultScene(count, size);
						
						_advManager.showAdvResultScene();
						
						_advManager.GASendView(kGAViewType.result);
					}
					
					curData.setDelegate(_delegate);
				}
			}
		}
		
		return curData;
	}
}
