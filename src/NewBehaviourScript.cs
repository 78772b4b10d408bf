/*
 * Tracks the level goal. Start publishes TargetNumber through StaticClass and arms HPManage.
 * Update compares the static counter crnt against the target to trigger the win once, and it also
 * watches the Player's health for the fail path. Both outcomes slow time almost to a stop and show
 * a panel; a win also adds 100 cash and raises the saved LevelsUnlocked count.
 */
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{
    /// <summary>
    /// Static and shared with GetPoint, which shows it next to the target.
    /// </summary>
    public static int crnt;
    public Text mytext;
    public Text mytext2;
    public int TargetNumber;

    public GameObject levelWin;
    public GameObject levelfail;
    public HPManage hpmanage;

    bool once = true;

    // Use this for initialization
    void Start()
    {
        StaticClass.trgtnmbr = TargetNumber;
        mytext2.text = StaticClass.trgtnmbr.ToString();
        once = true;
        // Hands HPManage a value 30 times the target, for example 150 for a target of 5.
        hpmanage.timenum = TargetNumber * 30;
        hpmanage.start = true;
    }

    // Update is called once per frame
    void Update()
    {
        mytext.text = crnt.ToString();
        // once keeps the win handling to a single call, even though crnt stays at or above the
        // target on later frames.
        if (crnt >= StaticClass.trgtnmbr && once)
        {
            Debug.Log("you Win");
            LevelWinFunction();
            once = false;
        }
        // levelfail only becomes active when gameover runs, so until then every frame with zero or
        // less health schedules another gameover call three seconds out.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<vThirdPersonController>().currentHealth <= 0 && !levelfail.activeSelf)
        {

            Debug.Log("player dead");
            Invoke("gameover", 3f);
        }

    }
    void gameover()
    {
        Time.timeScale = 0.001f;
        levelfail.SetActive(true);

    }
        public void LevelWinFunction()
    {

        Time.timeScale = 0.001f;
        levelWin.SetActive(true);

        if (Application.platform == RuntimePlatform.Android)
        {
            Heyzap.HZIncentivizedAd.Show();
        }

        PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 100);

        // For a levelIndex n from 1 to 9, LevelsUnlocked becomes n + 1 unless it is already
        // higher. For example, finishing level 3 with a saved value of 2 sets it to 4, while a
        // saved 6 stays at 6.
        if (StaticClass.levelIndex == 1)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 2)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 2);
            }
        }
        else if (StaticClass.levelIndex == 2)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 3)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 3);
            }
        }
        else if (StaticClass.levelIndex == 3)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 4)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 4);
            }
        }
        else if (StaticClass.levelIndex == 4)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 5)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 5);
            }
        }
        else if (StaticClass.levelIndex == 5)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 6)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 6);
            }
        }
        else if (StaticClass.levelIndex == 6)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 7)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 7);
            }
        }
        else if (StaticClass.levelIndex == 7)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 8)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 8);
            }
        }
        else if (StaticClass.levelIndex == 8)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 9)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 9);
            }
        }
        else if (StaticClass.levelIndex == 9)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 10)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 10);
            }
        }

    }

}
