/*
 * When the object is enabled, it waits a moment and then hides itself if the ad manager's ggtype
 * is zero.
 */
using UnityEngine;

public class ADGGType : MonoBehaviour
{
    void Awake ()
    {
		
	}
	
	void Start ()
    {
        
	}

    void Update ()
    {
		
	}


    void OnEnable()
    {
        Invoke("CheckAdType",0.01f);

    }

    void CheckAdType()
    {
        if(ADManager._instance.ggtype==0)
        {
            gameObject.SetActive(false);
        }
    }
}
