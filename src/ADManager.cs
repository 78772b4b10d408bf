using System;
using UnityEngine;

/// <summary>
/// Shows interstitials and rewarded videos through Heyzap. The ad plug-in calls the ADCallback
/// methods on the object named ADManager when a video is shown, closed, completed or failed.
/// </summary>
public class ADManager : MonoBehaviour, ADCallback
{
    public static ADManager _instance;

    // Set in the scene; 0 hides the objects carrying ADGGType.
    public int ggtype;

    Action videoComplete;
    Action videoFailed;

    void Awake()
    {
        _instance = this;
    }

    public void showInsert()
    {
        Heyzap.HZInterstitialAd.Show();
    }

    public void showVideo(Action onComplete, Action onFailed)
    {
        videoComplete = onComplete;
        videoFailed = onFailed;
        Heyzap.HZIncentivizedAd.Show();
    }

    public void onVideoComplete(int i)
    {
        if (videoComplete != null)
        {
            videoComplete();
        }
    }

    public void onVideoFailed(int i)
    {
        if (videoFailed != null)
        {
            videoFailed();
        }
    }

    public void onVideoClose(int i)
    {
        Debug.Log("video closed");
    }

    public void onVideoShow(int i)
    {
        Debug.Log("video shown");
    }
}
