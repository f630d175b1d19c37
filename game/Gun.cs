/*
 * Holds the gun's state: a 30-round magazine for single shots and a timed machine-gun mode that
 * spends no bullets. GameController's buttons call Fire and ReloadBullet. Update ends the
 * machine-gun mode after 10 seconds of unpaused play. Every sound goes through PlaySound, which
 * checks GameController's sound flag.
 */
using System;
using System.Collections;
using UnityEngine;

public class Gun : MonoBehaviour
{
 
    public GameObject muzzleFlash;
 
    /// <summary>
    /// True from when Fire starts the machine-gun sound until it is stopped; it keeps Fire from
    /// restarting the sound on every shot.
    /// </summary>
    private bool m_isPlayingSound_MachineGun;
 
    public AudioSource m_asNormalShot;
 
    public AudioSource m_asMachineGun1;
 
    public AudioSource m_asReloadBullet;
 
    public AudioSource m_asOutOfBullet;
 
    private float m_fTimeUseMachineGun;
 
    private float m_fCountTime;
 
    private GameController m_scriptGameController;
 
    private static Gun m_instance = null;
 
    private int m_iNumOfBullet;
 
    private bool m_isMachineGun;
 
    private GUITexture[] m_textureBullet;
 
    public int NumOfBullet
    {
        get
        {
            return this.m_iNumOfBullet;
        }
        set
        {
            this.m_iNumOfBullet = value;
        }
    }
 
    public bool IsMachineGun
    {
        get
        {
            return this.m_isMachineGun;
        }
        set
        {
            // Setting the mode, on or off, restarts the countdown, so a new pickup gets the full
            // duration.
            this.m_isMachineGun = value;
            this.m_fCountTime = 0f;
        }
    }
 
    public static Gun ShareInstance
    {
        get
        {
            if (Gun.m_instance == null)
            {
                Gun.m_instance = (UnityEngine.Object.FindObjectOfType(typeof(Gun)) as Gun);
            }
            return Gun.m_instance;
        }
    }
 
    private void Start()
    {
        this.muzzleFlash.SetActive(false);
        this.m_iNumOfBullet = 30;
        this.m_fTimeUseMachineGun = 10f;
        this.m_fCountTime = 0f;
        this.m_isPlayingSound_MachineGun = false;
        this.m_scriptGameController = GameController.ShareInstance;
    }
 
    private void Update()
    {
        // The countdown uses deltaTime, so it stops while timeScale is 0 and after game over.
        if (!this.m_scriptGameController.IsGameOver)
        {
            if (this.m_isMachineGun)
            {
                this.m_fCountTime += Time.deltaTime;
                // With the 10 s limit from Start, the mode ends on the first frame past 10 s, and
                // PlaySound(1) brings back the main music.
                if (this.m_fCountTime > this.m_fTimeUseMachineGun)
                {
                    this.m_fCountTime = 0f;
                    this.m_isMachineGun = false;
                    if (this.m_scriptGameController.IsSound)
                    {
                        this.m_scriptGameController.PlaySound(1);
                    }
                }
            }
        }
    }
 
    public void Fire()
    {
        if (this.m_isMachineGun)
        {
            StartCoroutine(this.ShowMuzzleFlash());
            if (!this.m_isPlayingSound_MachineGun)
            {
                this.PlaySound(2);
                this.m_isPlayingSound_MachineGun = true;
            }
        }
        else
        {
            // A normal shot stops any machine-gun sound still playing, then spends one bullet. At
            // 0 only the empty-click sound plays, and the count stays 0.
            if (this.m_iNumOfBullet > 0)
            {
                if (this.m_isPlayingSound_MachineGun)
                {
                    this.m_asMachineGun1.Stop();
                    this.m_isPlayingSound_MachineGun = false;
                }
                StartCoroutine(this.ShowMuzzleFlash());
                this.PlaySound(1);
                this.m_iNumOfBullet--;
            }
            else
            {
                this.PlaySound(4);
            }
        }
    }
 
    /// <summary>
    /// WaitForSeconds uses scaled time, so a flash started just before a pause stays visible until
    /// time resumes.
    /// </summary>
    private IEnumerator ShowMuzzleFlash()
    {
        this.muzzleFlash.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        this.muzzleFlash.SetActive(false);
    }

    /// <summary>
    /// Refills to 30 whatever is left, so reloading with 12 left gives 30, not 42.
    /// </summary>
    public void ReloadBullet()
    {
        this.m_iNumOfBullet = 30;
        this.PlaySound(3);
    }
 
    /// <summary>
    /// Codes: 1 single shot, layered with PlayOneShot so rapid shots overlap; 2 machine-gun sound;
    /// 3 reload; 4 empty click; any other code does nothing.
    /// </summary>
    public void PlaySound(int typeSound)
    {
        if (this.m_scriptGameController.IsSound)
        {
            switch (typeSound)
            {
                case 1:
 
                    this.m_asNormalShot.PlayOneShot(this.m_asNormalShot.clip);
                    break;
                case 2:
 
                    this.m_asMachineGun1.Play();
                    break;
                case 3:
 
                    this.m_asReloadBullet.Play();
                    break;
                case 4:
 
                    this.m_asOutOfBullet.Play();
                    break;
                default:

                    break;
            }
        }
    }

    /// <summary>
    /// GameController calls this whenever the finger or mouse button is released; the next
    /// machine-gun shot starts the sound again.
    /// </summary>
    public void StopSound()
    {
        Debug.Log("m_isPlayingSound_MachineGun : " + this.m_isPlayingSound_MachineGun);
        this.m_isPlayingSound_MachineGun = false;
        this.m_asMachineGun1.Stop();
    }
}
