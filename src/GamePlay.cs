/*
 * Drives one mission in the gameplay scene. Start resets the shared GameConstant flags, turns on
 * the chosen gun and calls Level, which fills in the mission's time, target count and bullets,
 * then pauses on the briefing. OnClickOK unpauses, places the player, turns on that level's
 * objects and clears isEnd, so Update starts checking the end conditions each frame. The first end
 * condition found sets isEnd again and starts a coroutine that, after two delays, loads the next
 * build index. The outcome screen there reads the flags left in GameConstant. Ammo, sensitivity,
 * gun choice, progress and ad settings come from PlayerPrefs.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Menu music object found by name in Start. It is paused for the mission and played again only
    /// when leaving for the main menu.
    /// </summary>
    GameObject menuSound;

    #region Public_Variables
    public AudioSource buttonClick;
    public AudioSource bgSound;

    /// <summary>
    /// Parent of the gun models; Start turns on the child whose index is the GunSelected pref.
    /// </summary>
    public GameObject activeGun;
    public FPSPlayer playerScript;
    public GameObject player;
    public GameObject positionManager;
    public GameObject levelManager;
    public GameObject control;
    public Text killsText;
    public Text headshotText;
    /// <summary>
    /// Target total for the kills label, copied from killsCount in setMissionText.
    /// </summary>
    int totalKills;
    int headshots;
    public WeaponBehavior sniperScript;
    public GameObject missionScreen;
    public GameObject pauseScreen;
    public GameObject loadingScreen;


    public Text missionNo;
    public Text missionDetail;
    public Text testingText;
    public Text sensitivitytext;

    public Text currentCash;
    public Image lifeImage;
    public Text remaningBullets;
    public GameObject unlimitedBulletsButton;

    public GoogleAnalyticsV4 gA;
    #endregion
    /// <summary>
    /// Per-gun weapon values chosen in GunPropertiesUpdating and copied into sniperScript; both
    /// start at 0.
    /// </summary>
    float fireRate;
    float zoom;

    #region Monobehaviour_Callbacks
    /// <summary>
    /// Ads are requested before anything can show them: interstitials only while the Ads pref is 0,
    /// the rewarded video always.
    /// </summary>
    private void Awake()
    {
        
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.FetchStaticInterstitial();
            AdsManagerKG.FetchVideoInterstitial();
        }
        AdsManagerKG.FetchRewardedVideoInterstitial();
    }
    void Start()
    {

        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            // The banner stays hidden during play; successful, failed and OnClickMainMenu show it
            // again.
            AdsManagerKG.HideBanner();
        }

        menuSound = GameObject.Find("MenuSound");
        menuSound.GetComponent<AudioSource>().Pause();
        // These flags are static, so they still hold the previous run's outcome until cleared
        // here.
        GameConstant.timesUp = false;
        // isEnd starts true so Update makes no end checks while the briefing is up; OnClickOK
        // clears it.
        GameConstant.isEnd = true;
        GameConstant.gameOver = false;
        GameConstant.levelClear = false;
        GameConstant.TargetEscaped = false;
        GameConstant.bulletFired = false;
        GameConstant.killGoodCivilian = false;
        GameConstant.zoomed = false;
        currentCash.text = "x " + PlayerPrefs.GetInt("CurrentCash");

        // Exact float comparison works because onClickSensitivity writes these same three
        // literals. Any other stored value, such as the 0 GetFloat returns for a missing key,
        // matches no branch and leaves the label as it is in the scene.
        if (PlayerPrefs.GetFloat("Sensitivity") == 0.05f)
        {
            sensitivitytext.text = "1 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 0.1f)
        {
            sensitivitytext.text = "2 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 0.15f)
        {
            sensitivitytext.text = "3 x";
        }

        // GunSelected must be a valid child index of activeGun; the same pref chooses the weapon
        // values in GunPropertiesUpdating.
        activeGun.transform.GetChild(PlayerPrefs.GetInt("GunSelected")).gameObject.SetActive(true);
        // Level runs last because it stops time and shows the briefing through setMissionText.
        Level();


    }
    void Update()
    {
        if (!GameConstant.isEnd)
        {
            // 200 hit points fill the bar: 150 points gives a fill of 0.75.
            lifeImage.fillAmount = playerScript.hitPoints / 200f;

            // With unlimited bullets the label is fixed, and the unlimited-bullets button is not
            // touched here.
            if (PlayerPrefs.GetInt("UnLimitedBullets") == 1)
            {
                remaningBullets.text = "x ∞";
            }
            else
            {
                remaningBullets.text = "x " + sniperScript.bulletsLeft.ToString();

                // The unlimited-bullets button is shown only while bulletsLeft is 0 or less.
                if (sniperScript.bulletsLeft <= 0)
                {
                    unlimitedBulletsButton.SetActive(true);
                }
                else
                {
                    unlimitedBulletsButton.SetActive(false);
                }
            }

            // Time-up is tested first and sets no gameOver flag; the outcome screen recognises it
            // from timesUp itself.
            if (GameConstant.timesUp)
            {
                // Setting isEnd stops the checks on later frames, so the coroutine starts once.
                GameConstant.isEnd = true;
                StartCoroutine(failedWaiter(1.5f));
            }
            else if (GameConstant.timer > 0f && GameConstant.killsCount == 0 && playerScript.hitPoints > 0 && !GameConstant.TargetEscaped && !GameConstant.killGoodCivilian)
            {
                GameConstant.isEnd = true;
                GameConstant.levelClear = true;
                StartCoroutine(successfulWaiter(1.5f));
            }

            // One chain with the checks above, so only one end coroutine starts, and a failure in the
            // same frame outranks the clear.
            else if (playerScript.hitPoints <= 0)
            {
                GameConstant.isEnd = true;
                GameConstant.gameOver = true;
                StartCoroutine(failedWaiter(1.5f));
            }
            else if (GameConstant.TargetEscaped == true)
            {

                GameConstant.isEnd = true;

                StartCoroutine(failedWaiter(1.5f));
            }
            else if (GameConstant.killGoodCivilian == true)
            {

                GameConstant.isEnd = true;

                StartCoroutine(failedWaiter(1.5f));
            }
        }
    }
    #endregion


    #region Scenehandling

    /// <summary>
    /// Used for both success and failure; the flags in GameConstant tell the loaded scene which
    /// happened.
    /// </summary>
    public void LoadNextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void LoadPreviousScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    /// <summary>
    /// Reloading runs Start again, which resets the flags and rebuilds the mission.
    /// </summary>
    public void LoadCurrentScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// With w = 1.5 the controls vanish after 1.5 seconds and the scene changes after 3.
    /// WaitForSeconds uses scaled time, so a pause during the wait holds both steps.
    /// </summary>
    IEnumerator successfulWaiter(float w)
    {
        yield return new WaitForSeconds(w);
        control.SetActive(false);
        yield return new WaitForSeconds(w);
        successful();
    }


    /// <summary>
    /// Same timing as successfulWaiter, ending in failed instead.
    /// </summary>
    IEnumerator failedWaiter(float w)
    {
        yield return new WaitForSeconds(w);
        control.SetActive(false);
        yield return new WaitForSeconds(w);
        failed();
    }

    /// <summary>
    /// Progress unlocks only when the cleared level is the newest open one. With the Level pref at
    /// 4, clearing level 5 raises it to 5, while replaying level 3 leaves it at 4.
    /// </summary>
    public void successful()
    {
        if (PlayerPrefs.GetInt("Level") == GameConstant.SelectedLevel - 1)
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        }

        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowVideoInterstitial();
            AdsManagerKG.ShowBanner();
        }

        LoadNextScene();
    }

    /// <summary>
    /// Same as successful without the unlock; the outcome travels in the GameConstant flags that
    /// Update set.
    /// </summary>
    public void failed()
    {
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowVideoInterstitial();
            AdsManagerKG.ShowBanner();
        }

        LoadNextScene();
    }
    #endregion



    #region Player_Manager

    /// <summary>
    /// Shows GameConstant.kills against the total captured at briefing time, such as 1/3, plus the
    /// headshot count.
    /// </summary>
    public void updateKills()
    {
        killsText.text =GameConstant.kills + "/" + totalKills;
        headshotText.text =GameConstant.headshots +"";
    }

    /// <summary>
    /// Cycles 0.05, 0.1, 0.15 and back, labelled 1 x, 2 x, 3 x. A stored value outside those three
    /// matches no branch, so the button then changes nothing.
    /// </summary>
    public void onClickSensitivity()
    {
        buttonClick.Play();
        if (PlayerPrefs.GetFloat("Sensitivity") == 0.05f)
        {
            PlayerPrefs.SetFloat("Sensitivity", 0.1f);
            sensitivitytext.text = "2 x";
        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 0.1f)
        {
            PlayerPrefs.SetFloat("Sensitivity", 0.15f);
            sensitivitytext.text = "3 x";

        }
        else if (PlayerPrefs.GetFloat("Sensitivity") == 0.15f)
        {
            PlayerPrefs.SetFloat("Sensitivity", 0.05f);
            sensitivitytext.text = "1 x";

        }
    }
    #endregion





    #region ButtonCallBacks
    /// <summary>
    /// Time is restarted first, then isEnd is cleared so Update begins its end checks, then the
    /// player and level objects are placed.
    /// </summary>
    public void OnClickOK()
    {
        Time.timeScale = 1;
        buttonClick.Play();
        missionScreen.SetActive(false);
        GameConstant.isEnd = false;
        gameplayManager();

    }

    /// <summary>
    /// Time scale 0 freezes scaled time, including the end-of-mission waits, until OnClickResume
    /// sets it back to 1.
    /// </summary>
    public void OnClickPause()
    {
        buttonClick.Play();
        pauseScreen.SetActive(true);
        Time.timeScale = 0f;
    }
    public void OnClickResume()
    {
        Time.timeScale = 1;
        buttonClick.Play();
        pauseScreen.SetActive(false);
    }
    /// <summary>
    /// Time.timeScale is global and survives scene loads, so it is reset to 1 before reloading;
    /// otherwise the reloaded scene would start frozen.
    /// </summary>
    public void OnClickRestart()
    {
        Time.timeScale = 1;
        loadingScreen.SetActive(true);
        buttonClick.Play();
        gA.LogEvent("Restart", "Pressed Button", "From GamePlay Level " + GameConstant.SelectedLevel, 1);

        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowStaticInterstitial();
            AdsManagerKG.HideBanner();
        }


        LoadCurrentScene();
    }
    public void OnClickMainMenu()
    {
        // Reset for the same reason as in OnClickRestart, since a pause may have set it to 0.
        Time.timeScale = 1;
        buttonClick.Play();

        gA.LogEvent("Main Menu", "Pressed Button", "From Game Play", 1);

        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowVideoInterstitial();
            AdsManagerKG.ShowBanner();
        }

        menuSound.GetComponent<AudioSource>().Play();
        SceneManager.LoadScene(1);
    }

    #endregion


    /// <summary>
    /// Levels are 1-based and children 0-based, so level 1 uses child 0 of both positionManager and
    /// levelManager. GetChild needs that index to exist, so each needs a child for every playable
    /// level.
    /// </summary>
    public void gameplayManager()
    {
        player.transform.position = positionManager.transform.GetChild(GameConstant.SelectedLevel-1).transform.position ;
        player.SetActive(true);
        levelManager.transform.GetChild(GameConstant.SelectedLevel-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// Resets the run's kill and headshot counters, then shows the briefing and stops time with
    /// timeScale 0 until OnClickOK.
    /// </summary>
    public void setMissionText()
    {
        // totalKills captures the target total before killsCount changes, so the label can show
        // progress as kills / total.
        GameConstant.kills = 0;
        GameConstant.headshots = 0;
        totalKills = GameConstant.killsCount;
        updateKills();
        missionNo.text = "MISSION "+ GameConstant.SelectedLevel;
        missionScreen.SetActive(true);
        Time.timeScale = 0;




    }


    /// <summary>
    /// Per-level table of time limit, target count and bullets, with the briefing text built from
    /// the same values. Only levels 1 to 20 have cases; any other SelectedLevel leaves the static
    /// values from before and the briefing text unchanged.
    /// </summary>
    public void Level()
    {
        switch (GameConstant.SelectedLevel)
        {
            case 1:
                GameConstant.timer = 60;
                GameConstant.killsCount = 1;
                GameConstant.BuletsGiven =  3;
                missionDetail.text = "Find & Eliminate " + GameConstant.killsCount + " Secret Agent among Civilians. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 2:
                GameConstant.timer = 60;
                GameConstant.killsCount = 1;
                GameConstant.BuletsGiven = 3;
                missionDetail.text = "Eliminate " + GameConstant.killsCount + " Enemy Sniper on the Roof Top. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 3:
                GameConstant.timer = 60;
                GameConstant.killsCount = 1;
                GameConstant.BuletsGiven = 3;
                missionDetail.text = "Kill " + GameConstant.killsCount + " Enemy Soldier at the Check Post. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 4:
                GameConstant.timer = 45;
                GameConstant.killsCount = 2;
                GameConstant.BuletsGiven = 4;
                missionDetail.text = "Find & Eliminate " + GameConstant.killsCount + " Secret Agents among Civilians. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 5:
                GameConstant.timer = 45;
                GameConstant.killsCount = 2;
                GameConstant.BuletsGiven = 4;
                missionDetail.text = "Eliminate " + GameConstant.killsCount + " Enemy Snipers on the Roof Top. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 6:
                GameConstant.timer = 45;
                GameConstant.killsCount = 3;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Kill " + GameConstant.killsCount + " Enemy Soldiers at the Check Post. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 7:
                GameConstant.timer = 45;
                GameConstant.killsCount = 2;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Find & Eliminate " + GameConstant.killsCount + " Secret Agents among Civilians. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 8:
                GameConstant.timer = 50;
                GameConstant.killsCount = 3;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Eliminate " + GameConstant.killsCount + " Enemy Snipers on the Roof Top. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 9:
                GameConstant.timer = 50;
                GameConstant.killsCount = 3;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Kill " + GameConstant.killsCount + " Enemy Soldiers at the Check Post. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 10:
                GameConstant.timer = 60;
                GameConstant.killsCount = 3;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Find & Eliminate " + GameConstant.killsCount + " Secret Agents among Civilians. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 11:
                GameConstant.timer = 50;
                GameConstant.killsCount = 4;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Eliminate " + GameConstant.killsCount + " Enemy Snipers on the Roof Top. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 12:
                GameConstant.timer = 60;
                GameConstant.killsCount = 4;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Kill " + GameConstant.killsCount + " Enemy Soldiers at the Check Post. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 13:
                GameConstant.timer = 60;
                GameConstant.killsCount = 4;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Find & Eliminate " + GameConstant.killsCount + " Secret Agents among Civilians. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 14:
                GameConstant.timer = 60;
                GameConstant.killsCount = 5;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Eliminate " + GameConstant.killsCount + " Enemy Snipers on the Roof Top. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 15:
                GameConstant.timer = 55;
                GameConstant.killsCount = 4;
                GameConstant.BuletsGiven = 4;
                missionDetail.text = "Kill " + GameConstant.killsCount + " Enemy Soldiers at the Check Post. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 16:
                GameConstant.timer = 65;
                GameConstant.killsCount = 4;
                GameConstant.BuletsGiven = 4;
                missionDetail.text = "Find & Eliminate " + GameConstant.killsCount + " Secret Agents among Civilians. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 17:
                GameConstant.timer = 70;
                GameConstant.killsCount = 6;
                GameConstant.BuletsGiven = 6;
                missionDetail.text = "Eliminate " + GameConstant.killsCount + " Enemy Snipers on the Roof Top. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 18:
                GameConstant.timer = 60;
                GameConstant.killsCount = 5;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Kill " + GameConstant.killsCount + " Enemy Soldiers at the Check Post. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 19:
                GameConstant.timer = 60;
                GameConstant.killsCount = 5;
                GameConstant.BuletsGiven = 5;
                missionDetail.text = "Find & Eliminate " + GameConstant.killsCount + " Secret Agents among Civilians. Bullets Available: " + GameConstant.BuletsGiven;
                break;
            case 20:
                GameConstant.timer = 70;
                GameConstant.killsCount = 7;
                GameConstant.BuletsGiven = 7;
                missionDetail.text = "Eliminate " + GameConstant.killsCount + " Enemy Snipers on the Roof Top. Bullets Available: " + GameConstant.BuletsGiven;
                break;


        }
        // Called after the switch so totalKills picks up this level's killsCount.
        setMissionText();


        // With unlimited bullets every ammo field gets 9999. Otherwise ammo and maxAmmo are 0 and
        // bulletsLeft holds only the mission's bullets.
        if (PlayerPrefs.GetInt("UnLimitedBullets") == 1)
        {
            sniperScript.ammo = 9999;

            sniperScript.bulletsLeft = 9999;

            sniperScript.bulletsPerClip = 9999;

            sniperScript.bulletsReloaded = 9999;

            sniperScript.maxAmmo = 9999;
        }
        else
        {
            sniperScript.ammo = 0;

            sniperScript.bulletsLeft = GameConstant.BuletsGiven;

            sniperScript.bulletsPerClip = 9999;

            sniperScript.bulletsReloaded = 9999;

            sniperScript.maxAmmo = 0;
        }

        GunPropertiesUpdating();
    }
    /// <summary>
    /// Six guns, index 0 to 5, each get a fire-rate value and a zoom field of view: gun 0 gets 1
    /// and 7, gun 5 gets 0.2 and 3.5. Any other index matches no case and copies the fields as they
    /// stand, which is 0 on the first call.
    /// </summary>
    public void GunPropertiesUpdating()
    {
        switch (PlayerPrefs.GetInt("GunSelected"))
        {
            case 0:
                fireRate = 1f;
                zoom = 7;
                break;
            case 1:
                fireRate = 0.9f;
                zoom = 6.5f;
                break;
            case 2:
                fireRate = 0.7f;
                zoom = 6f;
                break;
            case 3:
                fireRate = 0.5f;
                zoom = 5;
                break;
            case 4:
                fireRate = 0.3f;
                zoom = 4;
                break;
            case 5:
                fireRate = 0.2f;
                zoom = 3.5f;
                break;
        }

        sniperScript.fireRate = fireRate;
        sniperScript.zoomFOV = zoom;


    }

}
