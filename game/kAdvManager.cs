using System;
using UnityEngine;

public delegate void kSceneDelegate(kSceneType sceneType);
public delegate void kButtonDelegate(kControl sender, Int32 actionIndex);

public struct Size
{
    public float width;
    public float height;
}

public enum kGAViewType : int
{
    top,        //--Top画面
    howto,      //--HowT画面
    info,       //--infom画面
    ranking,    //--ランキング画面
    miberixgames,
    play,       //--Play画面
    result,     //--result画面
    splash,     //--スプラッシュ画面
    ads,        //--広告画面
};

public enum kGALabelType : int
{
    AdsNendID,        //--ネンド広告
    AdsIconID,        //--クエスト広告
    EventGameFeat,    //--GameFeat広告
    EventBead,    //--Bead広告
    EventPlayID,    //--PLayID
    EventRankingID, //--ランキング画面
    EventHowToID,   //--ヘルプ画面
    EventInfoID,    //--インフォメーション画面
    EventMiberixID,
    EventTwitterID, //--ツイート画面
    EventReviewID,  //--レビュー
    EventReplayID,  //--リプレイ
    EventTopID,     //--トップボタン
    EventBackID,    //--戻るボタン
    EventLeaderBoard,    //--リーダーボード
    
}


/***********************
 * kAdvManager: 広告管理系
 ***********************/
public class kAdvManager : MonoBehaviour
{
    //--adfurikun IDs
    [SerializeField] private string _kAdfurikunID_IOS = "YOUR_ADFURIKUN_ID_IOS";    // for iOS
    [SerializeField] private string _kAdfurikunID_SYROVIK_IOS = "";                        // for iOS
    [SerializeField] private string _kAdfurikunID_AND = "";                            // for Android (通常)
    [SerializeField] private string _kAdfurikunID_SYROVIK_AND = "";                        // for Android
       
    //--動画広告 Media Code
    [SerializeField] private string _kMediaCode_IOS = "";
    [SerializeField] private string _kResultMediaCode_IOS = "";
    [SerializeField] private string _kMediaCode_AND = "";
    [SerializeField] private string _kResultMediaCode_AND = "";
    
    //--AIDのIDを入れる
    [SerializeField] private string _kAidID_IOS = "";
    [SerializeField] private string _kAidID_AND = "";
    [SerializeField] private string _kExitAidID_AND = "";
    
    //--BEAD IDを入れる
    [SerializeField] private string _kBeadID_IOS = "";
    [SerializeField] private string _kBeadID_AND = "";
    [SerializeField] private string _kExitBeadID_AND = "";
    
    //--Gamefeat
    [SerializeField] private string _kGameFeatID_IOS = "";
    [SerializeField] private string _kGameFeatID_AND = "";
    
    //--Review ID
    [SerializeField] private string _kReviewID_IOS = "";
    [SerializeField] private string _kReviewID_AND = "";
    
    //--Twitterの設定を入れる
    [SerializeField] private string _kGameTitle = "";
    [SerializeField] private string _kHashTag = "";
    
    //--GoogleAnalytics
    [SerializeField] private string _kTrackingID = "";
    
    [SerializeField] private string _leaderboardID = "";
	
	 [SerializeField] private string _googleGamePlayID = "";
    
    private RuntimePlatform _platform;
    
    private static kAdvManager s_Instance = null;
    public static kAdvManager instance{
        get{ return s_Instance; }
    }
    
    public void Awake(){
        Debug.Log ("kAdvManager - Awake()");
        if( s_Instance == null ){
            s_Instance = this;
            DontDestroyOnLoad(gameObject);
        }else{
            Destroy(gameObject);
        }

        _platform = Application.platform;
  }
    
    public void OnDestroy(){
        if( Application.isEditor ) return;
    }
    
    public void Start(){
        if( Application.isEditor ) return;
        
        if(_platform == RuntimePlatform.Android){
#if UNITY_ANDROID
	            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
	            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
	            adv_controller.CallStatic("kAdvManagerStart", 
	                                      currentActivity,
	                                      _kAdfurikunID_AND,
	                                      _kAdfurikunID_SYROVIK_AND,
	                                      _kMediaCode_AND,
	                                      _kResultMediaCode_AND,
	                                      _kAidID_AND,
	                                      _kExitAidID_AND,
	                                      _kBeadID_AND,
	                                      _kExitBeadID_AND,
	                                      _kGameFeatID_AND,
	                                      _kTrackingID,
	                                      _googleGamePlayID
	                                      );
#endif
        }
    }
    
    //-------------------------------
    public void OnGUI(){
    //--書くみ禁止
    }
    
    //--kAdvManager全部hideでき
    public void hideAll()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass ("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject> ("currentActivity");
            adv_controller.CallStatic ("kAdvManager_HideAll", currentActivity);
#endif
        }
    }
    
    //--kAdvManagerTop画面
    public void showAdvTopScene()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass ("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject> ("currentActivity");
            adv_controller.CallStatic ("kAdvManager_ShowAdvTop", currentActivity);
#endif
        }
    }
    
    //--kAdvManager Play画面。
    public void showAdvPlayScene()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass ("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject> ("currentActivity");
            adv_controller.CallStatic ("kAdvManager_ShowAdvPlay", currentActivity);
#endif
        }
    }
    
    //--kAdvManager 操作説明画面
    public void showAdvManualScene()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass ("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject> ("currentActivity");
            adv_controller.CallStatic ("kAdvManager_ShowAdvManual", currentActivity);
#endif
        }
    }
    
    //--kAdvManager Result画面で使う広告
    public void showAdvResultScene()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass ("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject> ("currentActivity");
            adv_controller.CallStatic ("kAdvManager_ShowAdvResult", currentActivity);
#endif
        }
    }
    
    //--kAdvManagerGamefeat画面。
    public void showGameFeat()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass ("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject> ("currentActivity");
            adv_controller.CallStatic ("kAdvManager_ShowGamefeat", currentActivity);
#endif
        }
    }
    
    //--kAdvManager Post画面(現状使わない予定)
    public void showPostUp()
    {
    }
    
    //--kAdvManager Post画面終了時に
    public void showExitPostUp()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass ("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject> ("currentActivity");
            adv_controller.CallStatic ("kAdvManager_ShowExitPostUp", currentActivity);
#endif
        }
    }

 public void showReview() 
    {
        if (_platform == RuntimePlatform.Android) 
        {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_ShowReview", currentActivity,_kReviewID_AND);
#endif
            
        }
    }
    
    //--kAdvManagerTwitter
    public void showTwitter()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_ShowTwitter", currentActivity, _kGameTitle + " #" + _kHashTag + " http://share.example/link/?t=" + _kHashTag);
#endif
            
        }
    }
    
    public void showTwitter(int score)
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_ShowTwitter", currentActivity,_kGameTitle + "で" + score + "pt取りました！ #" + _kHashTag + " http://share.example/link/?t=" + _kHashTag);
#endif
        }
    }
    
    public void showLine(int score)
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_ShowLine", currentActivity, _kGameTitle + "で" + score + "pt取りました！ #" + _kHashTag + " http://share.example/link/?t=" + _kHashTag);
#endif
        }
    }
    
    public void ShowMiberixGame()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_ShowMiberixGame", currentActivity);
#endif
        }
    }
    
    public void ShowLeaderboard()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_ShowLeaderboard", currentActivity);
#endif
        }
    }
    
    public void sendScore(int score)
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_SendScore", currentActivity, score);
#endif
        }
    }
    
    public void GASendView(kGAViewType index)
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_SendViewWithIndex", currentActivity, (int)index);
#endif
        }
    }
    
    //--EVENT
    public void GASendEvent(kGAViewType idxCategory, kGALabelType idxLabel)
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_SendEventWithIndex", currentActivity, (int)idxCategory, (int)idxLabel);
#endif
        }
    }
    
    public void ShowGameSelect()
    {
        if (_platform == RuntimePlatform.Android) {
#if UNITY_ANDROID
            AndroidJavaClass adv_controller = new AndroidJavaClass("com.syrovik.kadvmanager.kAdvController");
            AndroidJavaClass controller = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = controller.GetStatic<AndroidJavaObject>("currentActivity");
            adv_controller.CallStatic("kAdvManager_ShowGameSelection", currentActivity);
#endif
        }
    }
}
