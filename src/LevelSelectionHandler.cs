/*
 * Drives the level-selection screen. On enable, it hides the lock overlay (child 1) on the first
 * LevelsUnlocked level buttons, using the saved prefs. Check and Unlock keep a separate
 * toggle-based lock list in step with the Level<n> string prefs. ShowExcitation runs Unlock only
 * from the success callback passed to the ad manager's showVideo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionHandler : MonoBehaviour
{
	public GameObject[] levels;
	public List<Toggle> Lock;
	public GameObject tip;  

	void Start ()
	{
	}

	public void open(){
		StartCoroutine (Showinsert ());
	}

    private void OnEnable()
    {
        // With LevelsUnlocked at 4, buttons 0 to 3 lose their overlay. The saved count must not
        // exceed levels.Length.
        for (int i = 0; i < PlayerPrefs.GetInt("LevelsUnlocked"); i++)
        {
            levels[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    public void Check(){
		for (int i = 0; i < Lock.Count; i++) {
			if(PlayerPrefs.HasKey("Level" + (i+1))){
				Debug.Log (PlayerPrefs.GetString ("Level" + (i+1)));
				if(PlayerPrefs.GetString ("Level" + (i+1)) == "YES"){
					Lock [i].gameObject.SetActive (false);
				}
			}
		}
	}

	public void Unlock(){
		for (int i = 0; i < Lock.Count; i++) {
			if (Lock [i].isOn) {
				Lock [i].gameObject.SetActive (false);
				PlayerPrefs.SetString ("Level" + (i+1), "YES");
			}
			// Keys that were never set get NO, so each toggle index ends with a saved Level<n>
			// entry.
			if(!PlayerPrefs.HasKey("Level" + (i+1))){
				PlayerPrefs.SetString ("Level" + (i+1), "NO");
			}
		}
	}

	public void ShowExcitation(){
		tip.SetActive (false);
		ADManager._instance.onVideoShow (0);
		ADManager._instance.showVideo (() => {
			Unlock ();
		}, null);
    }

	public IEnumerator Showinsert(){
		yield return new WaitForSeconds(1.5f);
		ADManager._instance.showInsert ();
	}

	public void Open(){
		tip.SetActive (true);
		StartCoroutine (Showinsert ());
	}
}
