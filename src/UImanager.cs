/*
 * Runs one level's in-game UI. Each frame it counts down the static level timer and compares the
 * static hit count with the current level's target, then shows the complete or failed dialog.
 * PlayerPrefs holds the level number, unlock progress and the tutorial and music flags, and
 * "Levelno" is used as a 1-based index into target. Pausing and every end dialog freeze play by
 * setting Time.timeScale to 0 and pausing audio, and only Resume sets the time scale back to 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UImanager : MonoBehaviour
{
    GameObject robot;



    public Image PowerBar;

    public GameObject joystricktutorial;
    public GameObject tracktutorial;

    /// <summary>
    /// Static and never assigned here, so the countdown starts from whatever another script stored.
    /// </summary>
    public static float leveltime;
    public GameObject levelcomplete;
    public GameObject levelfailed;
    public GameObject hitCivilian;
    int timers;
    public Text TimerText;

    /// <summary>
    /// Static so other scripts can add hits, and Start resets it to 0 on each load.
    /// </summary>
    public static int targetacheved;
    public int[] target;

    public GameObject killallanemy;
    public Text totaltarget;

    public GameObject PauseDialog;
    public GameObject Loading;
    /// <summary>
    /// Starts full at 1.0 and each Damage call removes 0.05, so failure comes after about twenty
    /// hits, once the value drops below zero.
    /// </summary>
    float power = 1.0f;

    private bool completeBool;
    private bool failCheck;

    public void pause()
    {
        AdsManager.Instance.OnGamePause();
        Time.timeScale = 0;
        AudioListener.pause = true;
        PauseDialog.SetActive(true);
    }

    public void Reply()
    {
        AdsManager.Instance.OnReplayButton();
        Loading.SetActive(true);
        Application.LoadLevel("CharacterThirdPerson");
    }

    public void Resume()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
    }

    public void MainMenu()
    {
        AdsManager.Instance.OnHomeButton();
        Loading.SetActive(true);

        Application.LoadLevel("MainMenu");
    }

    public void Next()
    {
        AdsManager.Instance.OnNextButton();
        // Moves to the next level and wraps 16 back to 1, so levels 1 to 15 repeat in a cycle.
        PlayerPrefs.SetInt("Levelno", PlayerPrefs.GetInt("Levelno") + 1);
        Debug.Log(PlayerPrefs.GetInt("Levelno"));
        if (PlayerPrefs.GetInt("Levelno") > 15)
        {
            PlayerPrefs.SetInt("Levelno", 1);
        }
        Application.LoadLevel("CharacterThirdPerson");
    }

    void Start()
    {
        AdsManager.Instance.HideBanner();
        AudioListener.pause = false;
        // The level starts frozen and stays that way until Resume restores the time scale.
        Time.timeScale = 0;

        if (PlayerPrefs.GetInt("music") == 1)
        {
            AudioListener.pause = true;
        }
        targetacheved = 0;
        robot = GameObject.FindWithTag("Player");

        // The tutorial shows only on level 1, and only once, because the flag is saved straight
        // away.
        if (PlayerPrefs.GetInt("Levelno") - 1 == 0 && PlayerPrefs.GetInt("onetimetutorial") == 0)
        {
            joystricktutorial.SetActive(true);
            tracktutorial.SetActive(true);
            PlayerPrefs.SetInt("onetimetutorial", 1);

        }
        // The target for the current level is read with a 1-based level number, so level 3 reads
        // target[2].
        totaltarget.text = target[PlayerPrefs.GetInt("Levelno") - 1].ToString();



    }

    public void LevelFailed()
    {
        AdsManager.Instance.OnGameFail();
        Time.timeScale = 0;
        AudioListener.pause = true;
        levelfailed.SetActive(true);
    }

    void cilivianoverwait()
    {
        Time.timeScale = 0;
        AudioListener.pause = true;
        hitCivilian.SetActive(true);

    }

     public void hitcilivianover()
    {
       // The civilian dialog opens after a delay of 2 seconds of game time.
       Invoke("cilivianoverwait", 2f);

    }

    public void LevelCompletedialog()
    {
        AdsManager.Instance.OnGameComplete();
        AudioListener.pause = true;
        Time.timeScale = 0;

        levelcomplete.SetActive(true);

        // Unlock only moves forward. At level 3 an unlock of 3 becomes 4, and replaying level 2
        // leaves it unchanged.
        if (PlayerPrefs.GetInt("unlock") <= PlayerPrefs.GetInt("Levelno"))
        {
            PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("Levelno") + 1);
        }
    }

    void waitformessgaeoff()
    {
        killallanemy.SetActive(false);
    }

    public void joytutorial()
    {
        joystricktutorial.SetActive(false);
    }

    public void tracktutoria()
    {
        tracktutorial.SetActive(false);
    }

    public void FireBtn()
    {

        GameObject.FindWithTag("MainCamera").GetComponent<RayCast>().raycassst();
        if (PlayerPrefs.GetInt("vehicle") == 0)
        {
            robot.GetComponent<playercontroller>().Fire();

        }

        else

        {
            robot.GetComponent<playercontroller>().Fire();
        }
    }

    public void Damage()
    {

        power = power - 0.05f;
        PowerBar.fillAmount = power;
        if (power < 0)
        {
            LevelFailed();
        }

    }
    void Update()
    {

        leveltime -= Time.deltaTime;
        // Convert.ToInt32 rounds to the nearest whole number, so 4.6 shows as 5 and timers only
        // turns negative once leveltime falls below -0.5.
        timers = Convert.ToInt32(leveltime);
        if (timers < 0)
        {
            // failCheck keeps LevelFailed from running again on every later frame.
            if (!failCheck)
            {
                failCheck = true;
                LevelFailed();
            }
        }
        else
        {
            TimerText.text = timers.ToString();
        }



        if (targetacheved >= target[PlayerPrefs.GetInt("Levelno") - 1])
        {




            // completeBool makes sure the completion dialog is scheduled only once, one second
            // after the target is reached.
            if (!completeBool)
            {
                 Invoke("LevelCompletedialog", 1f);

                completeBool = true;
            }
        }

    }

    void Loadads()
    {
    }
}
