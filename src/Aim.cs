/*
 * Toggles aim mode: btnAim looks up the vShooterManager on the object tagged Player and flips its
 * alwaysAiming flag, from on to off or from off to on.
 */
using Invector.CharacterController;
using UnityEngine;

public class Aim : MonoBehaviour {
    void Start()
    {

    }
	void Update () {
		
	}
    public void btnAim()
     {
         if (GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming == true)
         {
           GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming = false;
         } else if (GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming == false)
         {
            GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming = true;
        }
     }
}
