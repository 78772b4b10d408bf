using UnityEngine;
using UnityEngine.UI;

public class GetPoint : MonoBehaviour
{
    public Text number;

    int savenumber;
    public Text TargerNumber;
    int tnumber;

    public GameObject lvlwin;

    void Start()
    {

    }
    /// <summary>
    /// Copies the shared target and current counts into the labels every frame.
    /// </summary>
    void Update()
    {
        tnumber = StaticClass.trgtnmbr;
        TargerNumber.text = tnumber.ToString();
        savenumber = NewBehaviourScript.crnt;
        number.text = savenumber.ToString();
    }
}
