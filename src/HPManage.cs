using Invector.CharacterController;
using UnityEngine;

/// <summary>
/// The level's time limit: once started, counts timenum down in game time and at 0 sets the
/// player's health to 0.
/// </summary>
public class HPManage : MonoBehaviour
{
    public float timenum;
    public bool start;

    void Update()
    {
        if (!start)
        {
            return;
        }
        timenum -= Time.deltaTime;
        if (timenum <= 0)
        {
            start = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<vThirdPersonController>().currentHealth = 0;
        }
    }
}
