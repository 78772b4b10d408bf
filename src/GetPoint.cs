/*
 * Each frame, copies the target count StaticClass.trgtnmbr and the current count
 * NewBehaviourScript.crnt into two labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetPoint : MonoBehaviour
{
    public Text number;

    public Text TargerNumber;

    public GameObject lvlwin;

    void Start()
    {

    }
    void Update()
    {
        TargerNumber.text = StaticClass.trgtnmbr.ToString();
        number.text = NewBehaviourScript.crnt.ToString();
    }
}
