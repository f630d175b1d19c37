/*
 * Runs one round of a three-lane shooting game. Update reads touch or mouse releases, and OnGUI
 * draws the pause menu and the fire and reload buttons. Each shot goes to Gun, ManagerZombie and
 * StickManBehavior with a lane number from 1 to 3. Update also runs the timers that OnGUI starts:
 * the machine-gun shot gap and how long the best-score, pickup and flash cues stay up. Start reads
 * the sound setting from kSceneManager, and pausing sets Time.timeScale to 0.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class GameController : MonoBehaviour
{
 
    public AudioSource as_bgMusic;
 
    public AudioSource as_bgSpecialItem;
 
    public AudioSource as_bgGameOver;
 
    [DllImport("__Internal")]
    private static extern void goToTopScreen();
 
    public float WaitTimeBeforeEndGame
    {
        get
        {
            return this.m_fWaitTimeBeforeEndGame;
        }
        set
        {
            this.m_fWaitTimeBeforeEndGame = value;
        }
    }
 
    /// <summary>
    /// Gun.Update reads this every frame, so setting it true also freezes the machine-gun
    /// countdown.
    /// </summary>
    public bool IsGameOver
    {
        get
        {
            return this.m_isGameOver;
        }
        set
        {
            this.m_isGameOver = value;
        }
    }
 
    /// <summary>
    /// Finds the first GameController in the scene on first use and caches it in a static field.
    /// Unity's == treats a destroyed object as null, so after a scene reload the next read searches
    /// again.
    /// </summary>
    public static GameController ShareInstance
    {
        get
        {
            if (GameController.m_instance == null)
            {
                GameController.m_instance = (UnityEngine.Object.FindObjectOfType(typeof(GameController)) as GameController);
            }
            return GameController.m_instance;
        }
    }
 
    public int Score
    {
        get
        {
            return this.m_iScore;
        }
        set
        {
            this.m_iScore = value;
        }
    }
 
    /// <summary>
    /// Gun checks this before it plays any effect, so turning it off silences gun sounds as well as
    /// music.
    /// </summary>
    public bool IsSound
    {
        get
        {
            return this.m_isSound;
        }
        set
        {
            this.m_isSound = value;
        }
    }
 
    /// <summary>
    /// Only the iPhone player counts as a touch device; every other platform goes through the
    /// mouse-button branch in Update.
    /// </summary>
    private void Awake()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            this.m_isTouchDevice = true;
        }
        else
        {
            this.m_isTouchDevice = false;
        }
        this.m_isSound = true;
    }
 
    private void Start()
    {
        this.FlashSpecialLight.SetActive(false);
        this.m_lbBestScore.enabled = false;
        this.m_lbPickedSpecial.enabled = false;

        this.m_scriptGun = Gun.ShareInstance;
        this.m_scriptManagerZombie = ManagerZombie.ShareInstance;
        this.m_scriptStickManBehavior = StickManBehavior.ShareInstance;
        this.m_iScore = 0;
        this.m_isGameOver = false;
        // Fire button size in the 720-wide reference layout; OnGUI scales it by ratio_x.
        this.m_iButtonWidth = 148;
        this.m_iButtonHeight = 105;
        this.m_CanShot = true;
        this.m_isPause = false;
        this.m_isShowManual = false;
        this.updateInterval = 0f;
        this.updateIntervalSpecialFlash = 0f;
        this.updateIntervalSpecialText = 0f;
        this.m_fTimeShot = 0f;
        this.m_isShooting = false;

        // Scale factors against a 720 by 1280 reference screen. On a 1440 by 2560 screen both are
        // 2, so the score font becomes 70.
        this.ratio_x = Screen.width / 720f;
        this.ratio_y = Screen.height / 1280f;
        Debug.Log(this.ratio_x.ToString(), this);
        Debug.Log(this.ratio_y.ToString(), this);
        this.m_lblScore.fontSize = (int)Mathf.Round(35f * this.ratio_x);
        this.m_lbBestScore.fontSize = (int)Mathf.Round(50f * this.ratio_x);
        this.m_lbPickedSpecial.fontSize = (int)Mathf.Round(50f * this.ratio_x);
        this.mlblNumOfBullet.fontSize = (int)Mathf.Round(40f * this.ratio_x);

        // FindObjectOfType needs a kSceneManager in the loaded scenes. Its sound flag is copied to
        // m_isSound before ResetGame, which starts the music only when that flag is set.
        kSceneManager sceneManager = (kSceneManager)UnityEngine.Object.FindObjectOfType(typeof(kSceneManager));
        if (sceneManager.isSoundOn)
        {
            this.m_isSound = true;
            this.ResetGame("true");
        }
        else
        {
            this.m_isSound = false;
            this.ResetGame("false");
        }
    }

    private void Update()
    {
        if (!this.m_isGameOver)
        {
            if (this.m_isTouchDevice)
            {
                // Lifting the first finger re-arms the single-shot buttons and stops the
                // machine-gun sound. A normal gun therefore fires once per press, however long the
                // RepeatButton is held.
                if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    this.m_CanShot = true;
                    this.m_scriptGun.StopSound();
                }
                // A new touch closes the manual page; m_isPause stays true, so OnGUI falls back to
                // the pause box.
                if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && this.m_isShowManual)
                {
                    this.m_isShowManual = false;
                }
            }
            else
            {
                if (Input.GetMouseButtonUp(0))
                {
                    this.m_CanShot = true;
                    this.m_scriptGun.StopSound();
                }
                if (Input.GetMouseButtonDown(0) && this.m_isShowManual)
                {
                    this.m_isShowManual = false;
                }
            }
            // Rate limit for the machine gun. Each shot in OnGUI sets m_isShooting, and this
            // clears it after more than 0.15 s, so a held button fires at most about six or seven
            // times a second.
            if (this.m_isShooting)
            {
                this.m_fTimeShot += Time.deltaTime;
                if (this.m_fTimeShot > 0.15)
                {
                    this.m_isShooting = false;
                }
            }
            // Hides the new-best label 3 s after it appears. isShowBestScore stays true, so the
            // label shows at most once while this object lives.
            if (this.isShowBestScore)
            {
                this.updateInterval += Time.deltaTime;
                if (this.updateInterval > 3f)
                {
                    this.m_lbBestScore.enabled = false;
                    this.updateInterval = 0f;
                }
            }
            // While the machine gun is on, this hides the pickup label 3 s after it appears. Once
            // Gun turns the mode off, clearing the flag lets the next pickup show the label and
            // flash again.
            if (this.isShowSpecialText)
            {
                this.updateIntervalSpecialText += Time.deltaTime;
                if (this.updateIntervalSpecialText > 3f)
                {
                    this.m_lbPickedSpecial.enabled = false;
                    this.updateIntervalSpecialText = 0f;
                }
                if (!this.m_scriptGun.IsMachineGun)
                {
                    this.isShowSpecialText = false;
                }
            }
            // The pickup flash that OnGUI turns on stays lit for 0.5 s.
            if (this.isShowSplash)
            {
                this.updateIntervalSpecialFlash += Time.deltaTime;
                if (this.updateIntervalSpecialFlash > 0.5f)
                {
                    this.FlashSpecialLight.SetActive(false);
                    this.isShowSplash = false;
                    this.updateIntervalSpecialFlash = 0f;
                }
            }
        }
    }
 
    /// <summary>
    /// OnGUI can run several times a frame, once per GUI event, so a held RepeatButton may report
    /// true more than once in a frame. The m_isShooting and m_CanShot flags limit how often that
    /// becomes a shot.
    /// </summary>
    private void OnGUI()
    {
        // The pause button is drawn in every state. A timeScale of 0 makes deltaTime 0, which
        // freezes Update's timers and Gun's countdown.
        if (GUI.Button(new Rect(10f, 120f * this.ratio_y, 84f * this.ratio_x, 84f * this.ratio_x), string.Empty, this.styleButPause))
        {
            this.m_isPause = true;
            this.PlaySound(-1);
            Time.timeScale = 0f;
        }
        if (this.m_isPause)
        {
            if (this.m_isShowManual)
            {
                this.ShowManual();
            }
            else
            {
                // The box and its buttons are centred on the screen. The box's width and height
                // both scale by ratio_x, so it keeps its 522 by 303 shape.
                GUI.Box(new Rect(Screen.width / 2 - 261f * this.ratio_x, Screen.height / 2 - 152f * this.ratio_y, 522f * this.ratio_x, 303f * this.ratio_x), string.Empty, this.styleBoxReload);
                if (GUI.Button(new Rect(Screen.width / 2 - 216f * this.ratio_x, Screen.height / 2 - 30f * this.ratio_y, 84f * this.ratio_x, 84f * this.ratio_x), string.Empty, this.styleButManual))
                {
                    Time.timeScale = 0f;
                    this.m_isShowManual = true;
                    this.ShowManual();
                }
                // Resume restores normal time and, if sound is on, restarts the background music.
                if (GUI.Button(new Rect(Screen.width / 2 - 32f * this.ratio_x, Screen.height / 2 - 30f * this.ratio_y, 84f * this.ratio_x, 84f * this.ratio_x), string.Empty, this.styleButResume))
                {
                    Time.timeScale = 1f;
                    this.PlaySound(1);
                    this.m_isPause = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 142f * this.ratio_x, Screen.height / 2 - 30f * this.ratio_y, 84f * this.ratio_x, 84f * this.ratio_x), string.Empty, this.styleButTop))
                {
                    // Marks the game as over first, so Update and Gun stop handling input and
                    // timers before the scene changes. Time runs again for the top screen.
                    this.m_isGameOver = true;
                    Time.timeScale = 1f;
                    this.PlaySound(-1);
                    kSceneManager sceneManager = (kSceneManager)UnityEngine.Object.FindObjectOfType(typeof(kSceneManager));
                    sceneManager.ChangeTopScene();
                }
            }
        }
        else
        {
            // Left lane button (lane 1). Vertical position uses ratio_y, but the height scales by
            // ratio_x like the width, so the 148 by 105 shape holds.
            if (GUI.RepeatButton(new Rect(55f * this.ratio_x, Screen.height - this.m_iButtonHeight * this.ratio_y - 20f * this.ratio_y, this.m_iButtonWidth * this.ratio_x, this.m_iButtonHeight * this.ratio_x), string.Empty, this.styleButLeft))
            {
                // In machine-gun mode no bullets are counted; the only limit is the m_isShooting
                // gap that Update clears.
                if (this.m_scriptGun.IsMachineGun)
                {
                    Debug.Log("use machine gun");
                    if (!this.m_isShooting)
                    {
                        Debug.Log("shooting : " + this.m_fTimeShot);
                        this.m_scriptGun.Fire();
                        this.m_scriptManagerZombie.FindZombieGetHit(1);
                        this.m_isShooting = true;
                        this.m_fTimeShot = 0f;
                    }
                }
                else
                {
                    if (this.m_CanShot)
                    {
                        this.m_CanShot = false;
                        // Counted before Fire spends a bullet, so only an empty click plays the
                        // out-of-bullets sound and hits nothing.
                        bool hasBullet = this.m_scriptGun.NumOfBullet > 0;
                        this.m_scriptGun.Fire();

                        // Hides the bullet icon whose index equals the count left: firing with 30
                        // leaves 29 and hides icon 29. An empty click leaves 0 and hides icon 0
                        // again. Since Gun starts and reloads at 30, the array needs at least 30
                        // entries.
                        this.m_textureBullet[this.m_scriptGun.NumOfBullet].SetActive(false);
                        if (hasBullet)
                        {
                            this.m_scriptManagerZombie.FindZombieGetHit(1);
                            this.m_scriptStickManBehavior.SetAnimation(1);
                        }
                    }
                }
            }
            // Middle lane button (lane 2), centred horizontally, with the same shot rules as the
            // left button.
            if (GUI.RepeatButton(new Rect(Screen.width / 2 - this.m_iButtonWidth * this.ratio_x / 2f, Screen.height - this.m_iButtonHeight * this.ratio_y - 20f * this.ratio_y, this.m_iButtonWidth * this.ratio_x, this.m_iButtonHeight * this.ratio_x), string.Empty, this.styleButFront))
            {
                if (this.m_scriptGun.IsMachineGun)
                {
                    Debug.Log("use machine gun");
                    if (!this.m_isShooting)
                    {
                        Debug.Log("shooting : " + this.m_fTimeShot);
                        this.m_scriptGun.Fire();
                        this.m_scriptManagerZombie.FindZombieGetHit(2);
                        this.m_isShooting = true;
                        this.m_fTimeShot = 0f;
                    }
                }
                else
                {
                    if (this.m_CanShot)
                    {
                        this.m_CanShot = false;
                        bool hasBullet = this.m_scriptGun.NumOfBullet > 0;
                        this.m_scriptGun.Fire();

                        this.m_textureBullet[this.m_scriptGun.NumOfBullet].SetActive(false);
                        if (hasBullet)
                        {
                            this.m_scriptManagerZombie.FindZombieGetHit(2);
                            this.m_scriptStickManBehavior.SetAnimation(1);
                        }
                    }
                }
            }
            // Right lane button (lane 3), 55 reference pixels from the right edge.
            if (GUI.RepeatButton(new Rect(Screen.width - this.m_iButtonWidth * this.ratio_x - 55f * this.ratio_x, Screen.height - this.m_iButtonHeight * this.ratio_y - 20f * this.ratio_y, this.m_iButtonWidth * this.ratio_x, this.m_iButtonHeight * this.ratio_x), string.Empty, this.styleButRight))
            {
                if (this.m_scriptGun.IsMachineGun)
                {
                    Debug.Log("use machine gun");
                    if (!this.m_isShooting)
                    {
                        Debug.Log("shooting : " + this.m_fTimeShot);
                        this.m_scriptGun.Fire();
                        this.m_scriptManagerZombie.FindZombieGetHit(3);
                        this.m_isShooting = true;
                        this.m_fTimeShot = 0f;
                    }
                }
                else
                {
                    if (this.m_CanShot)
                    {
                        this.m_CanShot = false;
                        bool hasBullet = this.m_scriptGun.NumOfBullet > 0;
                        this.m_scriptGun.Fire();

                        this.m_textureBullet[this.m_scriptGun.NumOfBullet].SetActive(false);
                        if (hasBullet)
                        {
                            this.m_scriptManagerZombie.FindZombieGetHit(3);
                            this.m_scriptStickManBehavior.SetAnimation(1);
                        }
                    }
                }
            }
            // A plain Button, so one click reloads once. After the refill, it shows one icon again
            // for each bullet Gun reports.
            if (GUI.Button(new Rect(Screen.width - 171f * this.ratio_x, Screen.height - this.m_iButtonHeight * this.ratio_y - 156f * this.ratio_y, 116f * this.ratio_x, 116f * this.ratio_x), string.Empty, this.styleButReload))
            {
                this.m_scriptGun.ReloadBullet();

                for (int i = 0; i < this.m_scriptGun.NumOfBullet; i ++){
                    this.m_textureBullet[i].SetActive(true);
                }
            }
            this.m_lblScore.text = "Score : " + this.m_iScore;
            // GetInt returns 0 for a missing key. With no stored best, the flag is set without
            // showing the label, so a first round never announces a new best.
            if (PlayerPrefs.GetInt("score") <= 0)
            {
                this.isShowBestScore = true;
            }
            // Otherwise the label appears the first time the round score passes the stored one.
            if (PlayerPrefs.GetInt("score") < this.m_iScore && !this.isShowBestScore)
            {
                this.isShowBestScore = true;
                this.m_lbBestScore.enabled = true;
            }
            this.mlblNumOfBullet.text = string.Empty + this.m_scriptGun.NumOfBullet;
            // The first OnGUI call that sees the machine gun on shows the pickup label and flash
            // once; Update times them out.
            if (this.m_scriptGun.IsMachineGun)
            {
                if (!this.isShowSpecialText)
                {
                    this.isShowSpecialText = true;
                    this.isShowSplash = true;
                    this.m_lbPickedSpecial.enabled = true;
                    this.FlashSpecialLight.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Screens taller than 960 pixels get the taller manual image; either image is stretched to the
    /// full screen.
    /// </summary>
    private void ShowManual()
    {
        if (Screen.height > 960f)
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.imageManualTexIP5);
        }
        else
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.imageManualTex);
        }
    }

    /// <summary>
    /// Any string other than exactly "true" turns sound off, including "True" and null.
    /// </summary>
    public void SetSound(string isSound)
    {
        Debug.Log("Set Sound" + isSound);
        if (isSound == "true")
        {
            this.m_isSound = true;
        }
        else
        {
            this.m_isSound = false;
        }
    }
 
    /// <summary>
    /// Restores normal time and clears game over, so Update and Gun run again. The music depends on
    /// m_isSound, which Start sets before calling this.
    /// </summary>
    public void ResetGame(string isSound)
    {
        Debug.Log("reset game");
        Time.timeScale = 1f;
        this.m_isGameOver = false;
        if (this.m_isSound)
        {
            this.PlaySound(1);
        }
    }
 
    /// <summary>
    /// LoadLevel takes effect at the end of the frame, so the lines after it still run. Those lines
    /// stop the music and hand the final score to kSceneManager.
    /// </summary>
    public void GameOver()
    {
        Debug.Log("GameOver " + Time.deltaTime);
        Application.LoadLevel(0);
        this.m_isGameOver = true;
        this.PlaySound(-1);
        kSceneManager sceneManager = (kSceneManager)UnityEngine.Object.FindObjectOfType(typeof(kSceneManager));
        sceneManager.ChangeResultScene(this.m_iScore);
    }

    /// <summary>
    /// Music codes: -1 stops all three tracks, and 2 swaps the main track for the special-item
    /// track. 3 starts the game-over track only if it is not already playing, so repeated calls do
    /// not restart it. Any other value, 1 in the shown callers, stops the special track and plays
    /// the main one. Nothing is touched while sound is off.
    /// </summary>
    public void PlaySound(int iType)
    {
        if (this.m_isSound)
        {
            switch (iType)
            {
                case -1:
 
                    this.as_bgMusic.Stop();
                    this.as_bgSpecialItem.Stop();
                    this.as_bgGameOver.Stop();
                    break;
                case 2:
 
                    this.as_bgSpecialItem.Play();
                    this.as_bgMusic.Stop();
                    break;
                case 3:
                    if (!this.as_bgGameOver.isPlaying)
                    {
                        this.as_bgMusic.Stop();
                        this.as_bgSpecialItem.Stop();
                        this.as_bgGameOver.Play();
                    }
                    break;
                default:
 
                    this.as_bgSpecialItem.Stop();
                    this.as_bgMusic.Play();
                    break;
            }
        }
    }
 
    private float m_fWaitTimeBeforeEndGame;

    public GameObject m_goMuzzleFlash;
 
    private Gun m_scriptGun;
 
    private ManagerZombie m_scriptManagerZombie;
 
    private StickManBehavior m_scriptStickManBehavior;
 
    private static GameController m_instance = null;
 
    private bool m_isTouchDevice;
 
    private bool m_isGameOver;
 
    public GUIText m_lblScore;

    public GUIText mlblNumOfBullet;
 
    public GUIText m_lbBestScore;

    public GUIText m_lbPickedSpecial;
 
    private float updateInterval;
 
    private float updateIntervalSpecialText;
 
    private float updateIntervalSpecialFlash;

    public GameObject FlashSpecialLight;
 
    private bool isShowBestScore;
 
    private bool isShowSpecialText;
 
    private bool isShowSplash;

    public GameObject[] m_textureBullet;
 
    private int m_iScore;
 
    private int m_iButtonWidth;
 
    private int m_iButtonHeight;
 
    private bool m_CanShot;
 
    private float m_fTimeShot;
 
    private bool m_isShooting;
 
    private bool m_isSound;

    public GUIStyle styleButPause;

    public GUIStyle styleButResume;

    public GUIStyle styleButTop;

    public GUIStyle styleButManual;

    public GUIStyle styleButBack;

    public GUIStyle styleButLeft;

    public GUIStyle styleButRight;

    public GUIStyle styleButFront;

    public GUIStyle styleButReload;

    public GUIStyle styleBoxReload;

    public Texture imageManualTex;

    public Texture imageManualTexIP5;
 
    private bool m_isPause;
 
    private bool m_isShowManual;
 
    private float ratio_x;

    private float ratio_y;
}
