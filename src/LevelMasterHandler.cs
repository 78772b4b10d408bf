/*
 * Sets up each level in the Game scene and handles winning it. Start shows the objective screen,
 * then LoadNextLevel nearly stops time, enables only the level object matching
 * StaticClass.levelIndex and shows that level's objective text. LevelWinFunction slows time again,
 * shows the win panel, adds 100 to the saved cash and raises the saved unlock count so the next
 * level becomes selectable. levelIndex is 1-based, and the loop touches ten entries, so levels
 * must hold at least ten objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMasterHandler : MonoBehaviour
{
    public string[] objectiveStatements;
    public GameObject levelWin;
    public GameObject objectiveScreen;
    public Text objectiveStatement;
    public GameObject[] levels;

	private void Start()
    {
        objectiveScreen.SetActive(true);
        LoadNextLevel();

	}

    void LoadNextLevel()
    {
        // Time stays near zero until the objective screen's OK button sets it back to 1.
        Time.timeScale = 0.001f;

        for (int i = 0; i < 10 ; i++)
        {
            levels[i].SetActive(false);
        }

        // With levelIndex 3, this enables levels[2] and shows objectiveStatements[2].
        levels[StaticClass.levelIndex - 1].SetActive(true);
        objectiveStatement.text = objectiveStatements[StaticClass.levelIndex - 1];

    }

    public void LevelWinFunction()
    {
         Time.timeScale = 0.001f;
        levelWin.SetActive(true);

        if (Application.platform == RuntimePlatform.Android)
        {
            Heyzap.HZIncentivizedAd.Show ();
        }
        
        // GetInt returns 0 for a missing key, so the first win stores 100.
        PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 100);

        // Winning level n raises LevelsUnlocked to n+1 unless it is already higher. Winning level
        // 3 with 2 stored saves 4; with 6 stored, it stays 6. Level 10 and any other index reach
        // default and change nothing.
        switch (StaticClass.levelIndex)
        {
            case 1:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 2)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 2);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 3)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 3);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 4)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 4);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 5)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 5);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 6)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 6);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 7)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 7);
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 8)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 8);
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 9)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 9);
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("LevelsUnlocked") <= 10)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 10);
                }
                break;
            default:
                break;
        }
    }
}
