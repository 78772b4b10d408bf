/*
 * On Start, colors the car material from StaticClass.characterIndex: 1 uses cartexture[0], 2 uses
 * [1] and 3 uses [2]. Any other value leaves the color unchanged.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {

    public Material carMaterial;
    public Color[] cartexture;

    void Start () {

        if (StaticClass.characterIndex == 1)
        {
            carMaterial.color = cartexture[0];
        }
        else if (StaticClass.characterIndex == 2)
        {
            carMaterial.color = cartexture[1];
        }
        else if (StaticClass.characterIndex == 3)
        {
            carMaterial.color = cartexture[2];
        }

    }
	
	void Update () {
		
	}
}
