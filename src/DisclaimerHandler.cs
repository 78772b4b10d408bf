/*
 * Shows a consent disclaimer panel at start until a choice has been stored. OnButton records Agree
 * or Notagree in PlayerPrefs and passes the same choice to the ad SDK's GDPR consent setting. The
 * privacy policy method opens an external page.
 */
using UnityEngine;
using UnityEngine.UI;
public class DisclaimerHandler : MonoBehaviour
{
    public GameObject disclaimer;
    // Start is called before the first frame update
    void Start()
    {
        activatedisclaimer();
    }

    void activatedisclaimer()
    {
        // GetInt returns 0 for a missing key, so the panel appears on first launch.
        if (PlayerPrefs.GetInt("disclaimerdone") != 1)
        {
            disclaimer.SetActive(true);
        }
    }

    public void OnButton(string name)
    {
        switch(name)
        {

            case "Agree":
                disclaimer.SetActive(false);
                PlayerPrefs.SetInt("disclaimerdone",1);
                PlayerPrefs.SetInt("disclaimeryes", 1);
                PlayerPrefs.SetInt("disclaimerno", 0);
                Heyzap.HeyzapAds.SetGdprConsent(true);
            break;

            case "Notagree":
                disclaimer.SetActive(false);
                PlayerPrefs.SetInt("disclaimerdone", 1);
                PlayerPrefs.SetInt("disclaimerno", 1);
                PlayerPrefs.SetInt("disclaimeryes", 0);
                Heyzap.HeyzapAds.SetGdprConsent(false);
            break;

            // Reopens the panel without clearing the stored flags, and a later choice overwrites
            // them.
            case "Showdisclaimer":
                disclaimer.SetActive(true);
            break;



        }
    }

    public void privacypolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy.html");
    }

}
