using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine;

/// <summary>
/// Result screen: reads the saved outcome, awards cash on a win, plays the matching sound and
/// dialog, and sometimes asks for a rating.
/// </summary>
public class GameOver : MonoBehaviour {

    public GameObject rateUsDialog;
    public GameObject timesUpDialog;
    public GameObject levelCompleteDialog;
    public GameObject gameoverDialog;
    public GameObject NextButton;
    public GameObject loadingImage;

    // sound
    public AudioClip clickSound;
    public AudioClip levelCompleteSound;
    public AudioClip timesUpSound;
    public AudioClip levelFailSound;
    private GameObject player;
    private AudioSource audiosource;

    //ui
    public Text levelReward;
    public Text timeBonus;
    public Text total;

    void Start () {
        Debug.Log(TimerPerLevel.time);
        loadingImage.gameObject.SetActive(false);
        audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
        GameStatus();

        //this to show that the player has won the level or denotes GAME OVER
        player = GameObject.FindGameObjectWithTag("Player");
        // The player object is destroyed after GameStatus has run, so nothing is removed before
        // the result is handled.
        Destroy(player);

        // call non-incentive ad
        AdsNetwork.ShowNonIncentiveAd("unity");//ad serving priority can be changed
    }

    // WHICH GAME STATUS(LEVEL COMPLETE, GAME FAIL, TIME'S UP) WILL BE CALLED
    void GameStatus(){
        Debug.Log(PlayerPrefs.GetString("GameOver"));
        if(PlayerPrefs.GetString("GameOver").Contains("LevelComplete")){
            // The next level is unlocked only when the highest unlocked level is beaten, and never
            // past the last level (15); replaying an older level unlocks nothing.
            if(PlayerPrefs.GetInt("LevelID") == PlayerPrefs.GetInt("UnlockedLevel") && PlayerPrefs.GetInt("UnlockedLevel") < 15){
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }
            audiosource.PlayOneShot(levelCompleteSound);
            levelCompleteDialog.SetActive(true);
            // Level 15 is the last, so it gets no next button.
            if(PlayerPrefs.GetInt("LevelID") == 15){ //last level
                NextButton.SetActive(false);
            }
            // Both branches end at 1 when CallRU is 0; CallRateUs sets it back to 0, so the prompt
            // comes after every level won until the player leaves a review.
            if(PlayerPrefs.GetInt("CallRU") == 0){
                PlayerPrefs.SetInt("CallRU", 1);
            }else{
                PlayerPrefs.SetInt("CallRU", PlayerPrefs.GetInt("CallRU") + 1);
            }
            if(PlayerPrefs.GetInt("CallRU") == 1){
                CallRateUs();
            }

            //calculate cash
            levelReward.text = GetLevelReward(PlayerPrefs.GetInt("LevelID")).ToString();
            // The remaining time is truncated, then multiplied: 42.9 seconds gives 420.
            timeBonus.text = GetTimeBonus(TimerPerLevel.time).ToString();
            // Total for level 5 with 42.9 s left: 15000 + 420 = 15420.
            total.text = (int.Parse(levelReward.text) + int.Parse(timeBonus.text)).ToString();

            //save cash
            PlayerPrefs.SetInt("Cash" , PlayerPrefs.GetInt("Cash") + int.Parse(total.text));

        }
        else if(PlayerPrefs.GetString("GameOver").Contains("Time'sUp")){
            audiosource.PlayOneShot(timesUpSound);
            timesUpDialog.SetActive(true);
        }
        else if(PlayerPrefs.GetString("GameOver").Contains("GameFail")){
            audiosource.PlayOneShot(levelFailSound);
            gameoverDialog.SetActive(true);
        }
    }

    // ON MAIN MENUE CLICK TO RETURN TO GOTO TO MAIN MENUE 
    public void OnMainMenueBtnClick(){
        audiosource.PlayOneShot(clickSound);
        SceneManager.LoadScene("MainMenuScene");
        AdsNetwork.ShowNonIncentiveAd("adcolony");//ad serving priority can be changed
        
    }
    // IF RESTART CLICKED THEN LOAD THE CURRENT SCENE AGAIN
    public void OnRestartBtnClick(){
        audiosource.PlayOneShot(clickSound);
        loadingImage.SetActive(true);
        // Loads the scene one before this one in build order, which should be the level just
        // played.
        Application.LoadLevel(Application.loadedLevel-1);//load current level
        AdsNetwork.ShowNonIncentiveAd("admob");//ad serving priority can be changed
    }
    // IF NEXT BUTTON CLICKED THEN LOAD THE NEXT SCENE
    public void OnNextBtnClick(){
        audiosource.PlayOneShot(clickSound);
        PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID") + 1);
        Application.LoadLevel("characterSelection");
        AdsNetwork.ShowNonIncentiveAd("admob");//ad serving priority can be changed
    }

    // CONTINUE GAME ON GIVING FEEDBACK OF RATEUS DIALOG
    public void OnFeedback(){
        audiosource.PlayOneShot(clickSound);
        rateUsDialog.SetActive(false);
    }

    // ON REVIEW YOU ARE CALLED OR DIRECTED TO PLAYSTORE FOR RATE US REVIEW
    public void OnReview(){
        audiosource.PlayOneShot(clickSound);
        // Once set, CallRateUs never shows the dialog again.
        PlayerPrefs.SetInt("RateUs", 1);
        rateUsDialog.SetActive(false);
        AGameUtils.rateUsLink();
    }

    // PRESSING CROSS CONTINUE GAME
    public void OnCross(){
        audiosource.PlayOneShot(clickSound);
        rateUsDialog.SetActive(false);
    }

    // CALL RATE US 
    void CallRateUs(){
        if(PlayerPrefs.GetInt("RateUs") == 0){
            rateUsDialog.SetActive(true);
            PlayerPrefs.SetInt("CallRU", 0);
        }
    }

    // APP PROMO BUTTON EVENTS
    public void app_1_btn(){
        AGameUtils.app_1();
    }
    public void app_2_btn(){
        AGameUtils.app_2();
    }
    public void app_3_btn(){
        AGameUtils.app_3();
    }
    public void app_4_btn(){
        AGameUtils.app_4();
    }
    public void app_5_btn(){
        AGameUtils.app_5();
    }
    public void app_6_btn(){
        AGameUtils.app_6();
    }
    public void app_7_btn(){
        AGameUtils.app_7();
    }
    public void app_8_btn(){
        AGameUtils.app_8();
    }

    //method to get the reward for finishing the level
    int GetLevelReward(int levelId){
        // Scales linearly: level 3 pays 9000.
        return 3000 * levelId;
    }

    //get time bonus
    int GetTimeBonus(float _remainingTime){
        return (int)_remainingTime * 10;
    }
}
