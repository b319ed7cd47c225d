/*
 * Runs the screen shown after a mission ends. It reads the static GameConstant flags the gameplay
 * scene left behind and shows either one failure panel or, on a clear, the reward summary. On a
 * clear it scores the run from the stars and headshots and adds the coins to PlayerPrefs, which
 * also hold the star records and the rate-prompt counter. Button handlers play the click and may
 * show ads when the Ads pref is 0. They then reload the gameplay scene one build index back or
 * load fixed scene indices. A rewarded video is started by a button; its outcome is picked up
 * later in Update and paid out in RewardedVideoStatus.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    /// <summary>
    /// Menu music object, looked up by the name MenuSound in Start. It must exist then, since Start
    /// and the menu buttons call GetComponent on it directly.
    /// </summary>
    GameObject menuSound;

    #region Public_Variables
    public AudioSource buttonClick;

    /// <summary>
    /// Outcome panels: Start turns on at most one of these. On a failure that is dead, timesUp,
    /// targetEscaped or killCivilian together with gameOverScreen; on a clear it is levelClear or
    /// allLevelClear.
    /// </summary>
    public GameObject gameOverScreen;
    public GameObject dead;
    public GameObject targetEscaped;
    public GameObject killCivilian;
    public GameObject timesUp;
    public GameObject levelClear;
    public GameObject allLevelClear;

    public GameObject missionScreen;
    public GameObject rateUsScreen;
    public GameObject loadingScreen;
    public GameObject stars;

    /// <summary>
    /// Each score Text is paired with the private int it shows; the ints are zeroed in Start and
    /// filled by updateScores.
    /// </summary>
    public Text winText;
    private int winInt;
    public Text headshotXText;
    public Text headshotText;
    private int headshotInt;
    public Text totalText;
    private int totalInt;
    private int starBonus;
    private float arenaBonus;
    private int arenaHeadBonus;

    public Text currentCash;

    /// <summary>
    /// Holds 1 to 3 after updateStars and sets how many star images the stars object shows.
    /// </summary>
    public int starsEarned;

    public Text freeCashButtonText;
    /// <summary>
    /// Reward message and amount, computed once in Start from the selected level.
    /// </summary>
    private string rewardedText;
    private int rewardedCash;

    public GameObject removeAds;
    public GameObject removeAds_summary;
    public GameObject rewardedVideoButton;
    public GameObject reward;
    public GoogleAnalyticsV4 gA;


    #endregion

    #region Monobehaviour_Callbacks
    /// <summary>
    /// Ads are requested here, before Start and any button can show them. Interstitials are
    /// requested only when the Ads pref is 0; the rewarded video is requested regardless of that
    /// pref.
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
            AdsManagerKG.ShowBanner();
        }

        menuSound = GameObject.Find("MenuSound");
        menuSound.GetComponent<AudioSource>().Pause();
        winInt = 0;
        headshotInt = 0;
        totalInt = 0;
        starBonus = 0;

        // Example: level 3 gives 7500 + 3 * 12000 = 43500 coins for a finished rewarded video.
        rewardedCash = 7500+ GameConstant.SelectedLevel * 12000;
        rewardedText = "You have successfully earned: " + rewardedCash + " Coins.";

        // The flags are tested in this order, so if several are set the first wins: death, time
        // up, escaped target, civilian kill, then clear. When none is set, only the coin label is
        // filled.
        if (GameConstant.gameOver)
        {
            dead.SetActive(true);
            gameOverScreen.SetActive(true);
        }
        else if (GameConstant.timesUp)
        {
            timesUp.SetActive(true);
            gameOverScreen.SetActive(true);
        }
        else if (GameConstant.TargetEscaped)
        {
            targetEscaped.SetActive(true);
            gameOverScreen.SetActive(true);
        }
        else if (GameConstant.killGoodCivilian)
        {
            killCivilian.SetActive(true);
            gameOverScreen.SetActive(true);
        }
        else if (GameConstant.levelClear)
        {
            // Level 20 shows the all-levels panel instead of the normal clear panel; the scoring
            // steps below run the same for both.
            if(GameConstant.SelectedLevel==20)
            {
                allLevelClear.SetActive(true);
            }
            else
            {
                levelClear.SetActive(true);
            }
            // updateStars must run before updateScores, because winInt uses the starBonus it sets.
            // With the calls swapped, starBonus would still be the 0 set above and the star bonus
            // would drop out of the total.
            rateUsPopUp();
            updateStars();
            updateScores();
            missionScreen.SetActive(true);
        }

        currentCash.text = "x " + PlayerPrefs.GetInt("CurrentCash");

    }

    void Update()
    {
        // Refreshed every frame, so any change to the CurrentCash pref shows up without extra
        // calls.
        currentCash.text = "x " + PlayerPrefs.GetInt("CurrentCash");

        
        // With the Ads pref at 1, rather than the 0 that shows ads, both remove-ads buttons are
        // hidden the first frame this is seen. After that, the activeSelf check skips the calls.
        if(PlayerPrefs.GetInt("Ads")==1)
        {
            if(removeAds.activeSelf)
            {
                removeAds.SetActive(false);
                removeAds_summary.SetActive(false);

            }
        }

        // The ad result arrives through static flags, so it is polled here. Clearing both flags
        // means the result is handled only once per finished video.
        if (AdsManagerKG.rewardedVideoCallBackReturned)
        {
            AdsManagerKG.rewardedVideoCallBackReturned = false;
            RewardedVideoStatus(AdsManagerKG.rewardedVideoCompleted);
            AdsManagerKG.rewardedVideoCompleted = false;
        }

    }
    #endregion

    #region Scenehandling

    /// <summary>
    /// GamePlay loads this screen at its own build index plus one, so this reloads the gameplay
    /// scene. Its Start then reads GameConstant.SelectedLevel to set up the mission.
    /// </summary>
    public void LoadPreviousScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
    #endregion



    #region RateUs
    /// <summary>
    /// The RateUs pref works as a countdown. 0 becomes 1 on the first clear without a prompt; 1
    /// shows the prompt on every clear until a button answers; 2 and 3 count down by one; 4 or more
    /// stops it. Example: after Later sets 3, the next clears give 2, then 1, then the prompt.
    /// </summary>
    public void rateUsPopUp()
    {
        if (PlayerPrefs.GetInt("RateUs") < 4)
        {
            if (PlayerPrefs.GetInt("RateUs") == 0)
            {
                PlayerPrefs.SetInt("RateUs", PlayerPrefs.GetInt("RateUs") + 1);
            }
            else if (PlayerPrefs.GetInt("RateUs") == 1)
            {
                rateUsScreen.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("RateUs", PlayerPrefs.GetInt("RateUs") - 1);
            }
        }
    }
    #endregion

    #region ScoreAndStars

    /// <summary>
    /// Each call adds the total to the CurrentCash pref again, so it is called once per clear from
    /// Start. Example: 3 stars on level 2 with 2 headshots gives 9500 + 14800 * 2 = 39100, plus 2 *
    /// 1250 = 2500, for 41600.
    /// </summary>
    public void updateScores()
    {
        winInt = 9500 + starBonus * GameConstant.SelectedLevel;
        winText.text = winInt.ToString();
        headshotInt = GameConstant.headshots * 1250;
        headshotXText.text = GameConstant.headshots + " x " + 1250;
        headshotText.text = headshotInt.ToString();
        totalInt = winInt + headshotInt;
        totalText.text = totalInt.ToString();
        PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + totalInt);

    }

    /// <summary>
    /// Stars come from GameConstant.timer as it stands when this runs: under 11 gives one star,
    /// over 10 and under 21 two, over 20 three. The per-level pref is keyed stars plus level minus
    /// 1, so level 1 uses stars0. It is only ever raised, which keeps the best result.
    /// </summary>
    public void updateStars()
    {


        if (GameConstant.timer < 11)
        {
            starBonus = 7900;
            starsEarned = 1;
            if (PlayerPrefs.GetInt("stars" + (GameConstant.SelectedLevel - 1)) < 1)
            {
                PlayerPrefs.SetInt("stars" + (GameConstant.SelectedLevel - 1), 1);
            }
        }
        else if (GameConstant.timer > 10 && GameConstant.timer < 21)
        {
            starBonus = 10500;
            starsEarned = 2;
            if (PlayerPrefs.GetInt("stars" + (GameConstant.SelectedLevel - 1)) < 2)
            {
                PlayerPrefs.SetInt("stars" + (GameConstant.SelectedLevel - 1), 2);
            }
        }
        else if (GameConstant.timer > 20)
        {
            starBonus = 14800;
            starsEarned = 3;
            if (PlayerPrefs.GetInt("stars" + (GameConstant.SelectedLevel - 1)) < 3)
            {
                PlayerPrefs.SetInt("stars" + (GameConstant.SelectedLevel - 1), 3);
            }
        }

        // Children 2 through starsEarned + 1 of the stars object are turned on.
        for (int i = 0; i < starsEarned; i++)
        {
            stars.transform.GetChild(i + 2).gameObject.SetActive(true);
        }
    }
    #endregion

    #region ButtonCalls
    /// <summary>
    /// Stores this scene's build index in GameConstant.storeScene before loading scene 6, and
    /// restarts the menu music paused in Start.
    /// </summary>
    public void onClickStore()
    {
        gA.LogEvent("Store", "Button Pressed", "From Game Over", 3);

        buttonClick.Play();
        GameConstant.storeScene =SceneManager.GetActiveScene().buildIndex; 
        menuSound.GetComponent<AudioSource>().Play();
        SceneManager.LoadScene(6);
    }

    /// <summary>
    /// Closes the summary panel only; the outcome panel stays as it is.
    /// </summary>
    public void onClickCross()
    {
        buttonClick.Play();
        missionScreen.SetActive(false);
    }
    /// <summary>
    /// Setting RateUs to 4 ends the prompt for good, as rateUsPopUp acts only below 4.
    /// </summary>
    public void onClickRateUsYes()
    {
        gA.LogEvent("Rate Us", "Button Pressed", "From Game Over PopUp", 1);

        buttonClick.Play();
        rateUsScreen.SetActive(false);

        PlayerPrefs.SetInt("RateUs", 4);
        goToRateUsLink();

    }

    /// <summary>
    /// 3 restarts the countdown, so the prompt returns on the third clear from now.
    /// </summary>
    public void onClickRateUsLater()
    {
        buttonClick.Play();
        PlayerPrefs.SetInt("RateUs", 3);
        rateUsScreen.SetActive(false);

    }

    /// <summary>
    /// Same effect as the prompt's Yes: it opens the store page and stops future prompts.
    /// </summary>
    public void onClickRateUs()
    {
        gA.LogEvent("Rate Us", "Button Pressed", "From Game Over", 2);

        buttonClick.Play();
        PlayerPrefs.SetInt("RateUs", 4);
        goToRateUsLink();

    }

    public void goToRateUsLink()
    {
        Application.OpenURL("market://details?id=com.zalrato.sniper.assassin.world.war.android");
    }

    /// <summary>
    /// SelectedLevel is raised before the reload, so the gameplay scene's Start sets up the next
    /// mission.
    /// </summary>
    public void onClickNext()
    {
        buttonClick.Play();
        gA.LogEvent("Next", "Pressed Button", "From Game Over Level " + GameConstant.SelectedLevel, 2);
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowStaticInterstitial();
            AdsManagerKG.HideBanner();
        }
        GameConstant.SelectedLevel += 1;
        loadingScreen.SetActive(true);
        LoadPreviousScene();
    }

    /// <summary>
    /// Reloads gameplay with SelectedLevel unchanged, replaying the same mission.
    /// </summary>
    public void onClickReStart()
    {
        buttonClick.Play();
        gA.LogEvent("Restart", "Pressed Button", "From Game Over Level " + GameConstant.SelectedLevel, 2);

        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowStaticInterstitial();
            AdsManagerKG.HideBanner();
        }
        loadingScreen.SetActive(true);
      
        LoadPreviousScene();
    }
    /// <summary>
    /// Unlike Next and Restart, this loads scene 2 and shows the video interstitial plus banner
    /// instead of the static interstitial.
    /// </summary>
    public void onClickSelectLevel()
    {

        buttonClick.Play();

        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowVideoInterstitial();
            AdsManagerKG.ShowBanner();
        }
        SceneManager.LoadScene(2);
        menuSound.GetComponent<AudioSource>().Play();
    }

    public void onClickMainMenu()
    {
        buttonClick.Play();
        gA.LogEvent("Main Menu", "Pressed Button", "From Game Over", 2);
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            AdsManagerKG.ShowVideoInterstitial();
            AdsManagerKG.ShowBanner();
        }
        SceneManager.LoadScene(1);
        menuSound.GetComponent<AudioSource>().Play();
        
    }

    public void onClickMoreGames()
    {
        gA.LogEvent("More Games", "Button Pressed", "From Game Over", 2);

        buttonClick.Play();
        Application.OpenURL("market://search?q=pub:Privevio+Games");
    }
    /// <summary>
    /// Availability is queried first so the flag read below is current; the ad's outcome arrives
    /// later through Update. When no video is ready, the reward panel is reused for a sorry
    /// message, with its first grandchild as title and second as body.
    /// </summary>
    public void onClickRewardedVideo()
    {
        AdsManagerKG.CheckRewardedVideoInterstitialAvailablity();
        gA.LogEvent("Rewarded Video", "Button Pressed", "From Game Over",1);
        Time.timeScale = 1f;
        if (AdsManagerKG.rewardedVideoAvailability)
        {
            AdsManagerKG.ShowRewardedVideoInterstitial();
            gA.LogEvent("Rewarded Video", "Available", "From Game Over",2);

        }
        else
        {
            reward.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Sorry!";
            reward.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "No Offers Currently Available";
            reward.SetActive(true);
            gA.LogEvent("Rewarded Video", "UnAvailable", "From Game Over",3);


        }
    }

    /// <summary>
    /// Hides the panel and the rewarded button, so once the panel is closed the offer is gone until
    /// this screen loads again.
    /// </summary>
    public void CloseReward()
    {
        reward.SetActive(false);
        rewardedVideoButton.SetActive(false);
    }



    /// <summary>
    /// Pays rewardedCash into the CurrentCash pref only when completed is true. In both cases it
    /// requests the next rewarded video so a later offer can be shown.
    /// </summary>
    private void RewardedVideoStatus(bool completed)
    {
        if(completed)
        {
            gA.LogEvent("Rewarded Video", "Complete", "From Game Over",4);

            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + rewardedCash);
            currentCash.text = "x " + PlayerPrefs.GetInt("CurrentCash");
            reward.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Congrats!";
            reward.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = rewardedText;
            reward.SetActive(true);
        }
        else
        {
            gA.LogEvent("Rewarded Video", "Incomplete", "From Game Over",5);

        }
        AdsManagerKG.FetchRewardedVideoInterstitial();
    }
    #endregion
}
