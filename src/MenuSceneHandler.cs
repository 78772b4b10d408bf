/*
 * Runs the main menu. On enable, on Android only, it starts the Heyzap SDK, prefetches a rewarded
 * ad and shows a top banner. Update turns the Android back key into a step back through the
 * screens. When no back step fires, it copies the volume and music sliders into StaticClass and
 * applies them to the menu's audio sources. OnButton and OnLevelButton handle the UI buttons after
 * playing a click sound. RewardVideoFunction shows a rewarded ad and registers a listener that
 * adds 100 cash when the ad completes.
 */
using Heyzap;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuSceneHandler : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject exitScreen;
    public GameObject levelScreen;
    public GameObject loading;
	public GameObject settings;
    public GameObject characterScreen;
    public GameObject volumeSlider;
    public GameObject musicSlider;
    public AudioClip buttonSound;
    public GameObject controlGuide;
	public GameObject characterPreview;
    HZBannerShowOptions showOptions;

    private void OnEnable()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
        HZIncentivizedAd.Fetch();
        showOptions.Position = HZBannerShowOptions.POSITION_TOP;
        HZBannerAd.ShowWithOptions(showOptions);
        }

    }
    void Start ()
	{

        if (Application.platform == RuntimePlatform.Android)
        {
            HZInterstitialAd.Show ();
        }
    }

    public IEnumerator Showinsert(){
		yield return new WaitForSeconds(1.5f);
		Debug.Log ("开始");
		ADManager._instance.showInsert ();
	}
    void Update()
    {
        
        // The branches are checked in a fixed order, and only the first match runs each frame. The
        // character screen alone returns to the main menu. The level screen over the character
        // screen returns to the character screen. The main menu either opens the exit prompt or,
        // when settings are open, closes settings.
        if (characterScreen.activeSelf && !levelScreen.activeSelf)
        {
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                characterScreen.SetActive(false);
                mainMenu.SetActive(true);
                HZInterstitialAd.Show();
                // Returning here skips the slider sync for this frame.
                return;
            }
        }
        else if (levelScreen.activeSelf && characterScreen.activeSelf)
        {
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                levelScreen.SetActive(false);
                characterScreen.SetActive(true);
				characterPreview.SetActive (true);
                HZInterstitialAd.Show();
                return;

            }
        }
        else if (mainMenu.activeSelf && !settings.activeSelf)
        {
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                exitScreen.SetActive(true);
                HZInterstitialAd.Show();
                return;
            }
        }
        else if (mainMenu.activeSelf && settings.activeSelf)
        {
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
				settings.SetActive (false);
				HZInterstitialAd.Show ();
				return;
			}
		}
		
		// This is reached only when no back-key step fired this frame. The in-game menu later
		// reads these shared values.
		StaticClass.volume = volumeSlider.GetComponent<Slider>().value;
        StaticClass.music = musicSlider.GetComponent<Slider>().value;

        GetComponent<AudioSource>().volume = StaticClass.volume;

        characterScreen.GetComponent<AudioSource>().volume = StaticClass.volume;
        // The camera's music uses the lower of music and volume: music 0.3 with volume 0.7 plays
        // at 0.3.
        if (StaticClass.music < StaticClass.volume)
        {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().volume = StaticClass.music;
        }
        else
        {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().volume = StaticClass.volume;
        }




    }

    public void OnLevelButton(int number)
    {
        // The click plays before the level index changes, and the loading screen then picks up the
        // new index.
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        // Stored as a 1-based level number, which LoadingHandler and LevelMasterHandler read.
        StaticClass.levelIndex = number;
        loading.SetActive(true);

        if (Application.platform == RuntimePlatform.Android)
        {
					HZInterstitialAd.Show ();
        }
    }

    public void OnButton(string name)
    {
        // The sound plays before the switch, so it is heard even for names that fall through to
        // default.
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        switch (name)
        {
            case "Play":
                characterScreen.SetActive(true);
                mainMenu.SetActive(false);
                break;

            case "Exit":
                exitScreen.SetActive(true);

                if (Application.platform == RuntimePlatform.Android)
                {
					HZInterstitialAd.Show ();
                }
                break;

            case "Settings":
                settings.SetActive(true);
                break;

            case "Cross":
                settings.SetActive(false);

                if (Application.platform == RuntimePlatform.Android)
                {
					HZInterstitialAd.Show ();
                }
                break;

            case "RateUs":
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                break;

            case "MoreGames":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                break;

            case "Game1":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game4");
                break;

            case "Game2":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game5");
                break;

            case "Game3":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game6");
                break;

            case "Yes":
                Application.Quit();
                break;

            case "No":
                exitScreen.SetActive(false);
                break;

            case "LevelBack":
				characterPreview.SetActive (true);
                characterScreen.SetActive(true);
                levelScreen.SetActive(false);

                if (Application.platform == RuntimePlatform.Android)
                {
					HZInterstitialAd.Show ();
                }

                break;

            case "LevelNext":

                if (Application.platform == RuntimePlatform.Android)
                {
					HZInterstitialAd.Show ();
                }

                // Shows the loading screen with levelIndex unchanged, so the level already chosen
                // is the one loaded.
                loading.SetActive(true);
                levelScreen.SetActive(false);
                break;

            case "Reset":
                // Both sliders go to 1, and the next Update copies 1 into StaticClass.volume and
                // StaticClass.music.
                musicSlider.GetComponent<Slider>().value = 1;
                volumeSlider.GetComponent<Slider>().value = 1;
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

    public void RewardVideoFunction()
    {
        // Nothing happens when no rewarded ad is ready.
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
            RewardCoins();
            
        }
    }
	
    private void RewardCoins()
    {
        // Cash rises by 100 only for the complete result; every other state leaves it unchanged.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {

            if (adState.Equals("incentivized_result_complete"))
            {
                PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 100);
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);

    }

}
