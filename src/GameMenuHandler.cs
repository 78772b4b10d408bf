/*
 * Runs the in-game menu. Awake loads the stored music and sensitivity values into their sliders.
 * From then on, Update reads the sliders back into StaticClass every frame and applies them to the
 * third-person camera and to this object's AudioSource. OnButton maps UI button names to pausing,
 * resuming, restarting, moving to the next level, settings, help panels and store links. It sets
 * Time.timeScale and resets NewBehaviourScript.crnt before each scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenuHandler : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject volume;
    public GameObject music;
    public GameObject objectiveScreen;
    public GameObject MySensitivity;
	public GameObject settings;
    public GameObject controlGuide;
	public TilteManage tilteManage;

    public static bool loadLevelScreen = false;

    private void Awake()
    {
        // Loading the stored values into the sliders first means Update's read-back keeps them
        // instead of overwriting them with the sliders' scene defaults.
        music.GetComponent<Slider>().value = StaticClass.music;


        MySensitivity.GetComponent<Slider>().value = StaticClass.mySensitivity;
    }

    
    private void Update()
    {
        // Because this runs every frame, the slider is the live source for the shared StaticClass
        // values while this menu exists.
        StaticClass.music = music.GetComponent<Slider>().value;
        
        StaticClass.mySensitivity = MySensitivity.GetComponent<Slider>().value;
        // Both camera axes get twice the slider value, so a slider at 0.5 gives sensitivity 1.
        // Only the first camera state in the list is changed.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<vThirdPersonCamera>().CameraStateList.tpCameraStates[0].
            xMouseSensitivity = StaticClass.mySensitivity * 2;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<vThirdPersonCamera>().CameraStateList.tpCameraStates[0].
            yMouseSensitivity = StaticClass.mySensitivity * 2;

        // The quieter of music and overall volume is used: music 0.8 with volume 0.5 plays at 0.5.
        if (StaticClass.music < StaticClass.volume)
        {
            GetComponent<AudioSource>().volume = StaticClass.music;
        }
        else
        {
            GetComponent<AudioSource>().volume = StaticClass.volume;
        }
    }


    public void OnButton(string name)
    {
        switch (name)
        {
            case "Pause":

                // The time scale is set near zero rather than to zero, so gameplay almost stops
                // but time still advances slightly.
                Time.timeScale = 0.001f;
                pauseMenu.SetActive(true);

				if (Application.platform == RuntimePlatform.Android)
				{
					Heyzap.HZInterstitialAd.Show ();
				}


				break;

            case "MainMenu":

                Time.timeScale = 1f;
                // crnt is reset to 0 before each scene load from this menu.
                NewBehaviourScript.crnt = 0;
                SceneManager.LoadScene("Menu");
                break;

            case "Restart":

                Time.timeScale = 1f;
                NewBehaviourScript.crnt = 0;

                // LoadScene takes effect on the next frame, so the ad call below still runs in the
                // current scene.
                SceneManager.LoadScene("Game");

				if (Application.platform == RuntimePlatform.Android)
				{
					Heyzap.HZIncentivizedAd.Show ();
				}

                break;

            case "Resume":

                Time.timeScale = 1f;
                pauseMenu.SetActive(false);
                break;


            case "Next":

                Time.timeScale = 1f;
                NewBehaviourScript.crnt = 0;

                // The flag is static, so it is still set after the scene changes.
                loadLevelScreen = true;


                // Levels run from 1 to 10. Below 10, the index advances and Game reloads, so level
                // 4 leads to level 5. At 10, the player returns to Menu.
                if (StaticClass.levelIndex < 10)
                {
                        StaticClass.levelIndex++;
                        SceneManager.LoadScene("Game");
                    
                }
                else
                {
                    SceneManager.LoadScene("Menu");
                }
                break;

            case "Game1":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game1");
                break;

            case "Game2":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game2");
                break;

            case "Game3":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game3");
                break;

            case "Settings":
                settings.SetActive(true);
                break;

            case "Cross":
                settings.SetActive(false);
				if (Application.platform == RuntimePlatform.Android)
				{
					Heyzap.HZInterstitialAd.Show ();
				}
                break;

            case "ObjectiveOK":
                // Restores normal time, undoing the near-zero scale that LevelMasterHandler sets
                // while the objective screen is shown.
                Time.timeScale = 1f;
                objectiveScreen.SetActive(false);
                break;

            case "ControlGuide":
                controlGuide.SetActive(true);
                break;

            case "ControlGuideOK":
                controlGuide.SetActive(false);
                break;



            default:
                break;
        }
    }
}
