/*
 * Runs a timed door sequence from Update. animwait enables the door Animator after one second.
 * camwait switches to pcam and sets the act animation flag after two seconds, and sceneload shows
 * the loading screen three seconds after that.
 */
using UnityEngine;

public class DoorAnimStart : MonoBehaviour {

    public GameObject drAnim;
    public GameObject nextrunAnim;
    public GameObject Maincam;
    public GameObject pcam;
    public GameObject Loadscrn;

    void Start () {
		
	}
	
	void Update () {

        Invoke("animwait", 1f);
        Invoke("camwait", 2f);
    }

    void animwait()
    {
        drAnim.GetComponent<Animator>().enabled = true;
    }

    void camwait()
    {
        Maincam.SetActive(false);
        pcam.SetActive(true);
        nextrunAnim.GetComponent<Animator>().SetBool("act",true);
        Invoke("sceneload", 3f);
    }
    
    void sceneload()
    {
        
        Loadscrn.SetActive(true);
    }
}
