/*
 * Shows the loading screen. It starts loading CutScene for level 1 and Game for any other level,
 * holds the switch, and after three seconds lets the new scene activate and hides the banner ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingHandler : MonoBehaviour
{
    AsyncOperation async = null;

    // Use this for initialization
    void Start ()
    {
        if (StaticClass.levelIndex == 1)
        {
            async = SceneManager.LoadSceneAsync("CutScene");
        }
        else
        {
            async = SceneManager.LoadSceneAsync("Game");
        }

        // Without this hold, the scene would switch in as soon as loading finished, cutting the
        // three-second wait short.
        async.allowSceneActivation = false;

        StartCoroutine(LoadWait());
    }

    IEnumerator LoadWait()
    {
        yield return new WaitForSeconds(3);

        async.allowSceneActivation = true;

        Heyzap.HZBannerAd.Hide();
    }

    
}
