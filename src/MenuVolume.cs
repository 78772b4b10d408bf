/*
 * Starts the volume slider at full and copies its value to the music source every frame. Open
 * waits one second and then asks ADManager to show its insert.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuVolume : MonoBehaviour {

    public Slider Volume;
    public AudioSource music;

    void Start () {

        Volume.value = 1;

    }

	void Update () {

        music.volume = Volume.value;

    }
    public IEnumerator Showinsert()
    {
        yield return new WaitForSeconds(1f);
        ADManager._instance.showInsert();
    }

    public void Open()
    {
        StartCoroutine(Showinsert());
    }
}
