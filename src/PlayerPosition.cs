/*
 * On Start, moves the object tagged Player to the position of pos.
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour {

    public GameObject pos;

    void Start () {

        GameObject.FindGameObjectWithTag("Player").transform.position = pos.transform.position;



    }
	
	void Update () {
		
	}
}
