/*
 * Runs the character selection screen. Three characters are shown one at a time and cycled with
 * next and previous buttons. Purchases spend saved cash from PlayerPrefs to raise the
 * CharactersUnlocked count. Confirming stores the chosen character in StaticClass.characterIndex
 * and then switches to the level screen. The flags c1, c2 and c3 record which character is
 * visible, and only one of them is true at a time. OnEnable resets the view to the first character
 * each time the screen is shown, and Update keeps the coin label in step with the saved cash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CharacterSelectionHandler : MonoBehaviour {

    public GameObject[] characters;
    public GameObject levelScreen;
    public GameObject loadingScreen;

    public GameObject nextButton;

    public GameObject lowCoins;
    public GameObject coins;

    public GameObject[] characterProperties;
    public AudioClip buttonSound;
    public GameObject mainMenu;
    public GameObject characterPreview;

    /// <summary>
    /// Marks which of the three characters is on screen; OnButton moves the single true flag
    /// forward or back and reads it when confirming.
    /// </summary>
    bool c1 = true;
    bool c2;
    bool c3;

    void Start()
    {
      
    }

    public void open()
    {

        StartCoroutine(Showinsert());
    }

    void OnEnable()
    {
        c1 = true;
        c2 = c3 = false;

        // Hides the first three children of each unlocked entry. characterProperties needs at
        // least as many entries as the saved CharactersUnlocked count, which reads 0 when it was
        // never set, so nothing is hidden then.
        for (int i = 0; i < PlayerPrefs.GetInt("CharactersUnlocked"); i++)
        {
            characterProperties[i].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(2).gameObject.SetActive(false);
        }

        for (int i = 0; i < 3; i++)
        {
            characters[i].SetActive(false);
        }

        characters[0].SetActive(true);
        nextButton.SetActive(true);
    }

    void UnlockCharacters()
    {

        for (int i = 0; i < PlayerPrefs.GetInt("CharactersUnlocked"); i++)
        {
            characterProperties[i].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(2).gameObject.SetActive(false);
        }

    }

    void Update()
    {
        coins.GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentCash").ToString();
    }
    /// <summary>
    /// Waits one second, then asks ADManager to show its insert; open starts this.
    /// </summary>
    public IEnumerator Showinsert()
    {
        yield return new WaitForSeconds(1f);
        ADManager._instance.showInsert();
    }

    /// <summary>
    /// id 1 costs 500 and id 2 costs 1000. On success the cost is deducted and CharactersUnlocked
    /// is raised to at least id + 1, so with 700 cash, buying id 1 leaves 200 and an unlock count
    /// of 2. Any other id, or too little cash, only shows the lowCoins panel.
    /// </summary>
    public void OnBuy(int id)
        {
     
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        if (id == 1 && PlayerPrefs.GetInt("CurrentCash") >= 500)
        {
            nextButton.SetActive(true);

            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") - 500);

            // Only ever raises the count, so buying character 1 after character 2 keeps the count
            // at 3.
            if (PlayerPrefs.GetInt("CharactersUnlocked") < 2)
            {
                PlayerPrefs.SetInt("CharactersUnlocked", 2);
            }
            characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);

            UnlockCharacters();
        }
        else if (id == 2 && PlayerPrefs.GetInt("CurrentCash") >= 1000)
        {

            nextButton.SetActive(true);

            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") - 1000);

            if (PlayerPrefs.GetInt("CharactersUnlocked") < 3)
            {
                PlayerPrefs.SetInt("CharactersUnlocked", 3);
            }
            characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);

            UnlockCharacters();
        }
        else
        {
            Debug.Log("Low Cash");
            lowCoins.SetActive(true);
        }
    }

    // handles next and previous buttons
   public void OnButton(string name)
    {

        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        switch (name)
        {
            case "NextCharacter":

                // Next moves from 1 to 2 to 3 and wraps from 3 back to 1; the else-if chain makes
                // each click take a single step.
                if(c1)
                {
                    characters[0].SetActive(false);
                    characters[1].SetActive(true);
                    nextButton.SetActive(true);
                    c1 = false;
                    c2 = true;

                }

               else  if (c2)
                {
                    characters[1].SetActive(false);
                    characters[2].SetActive(true);
                    nextButton.SetActive(true);
                    c2 = false;
                    c3 = true;
               }
                else if (c3)
                {
                    characters[2].SetActive(false);
                    characters[0].SetActive(true);
                    nextButton.SetActive(true);
                    c3 = false;
                    c1 = true;

                }

                break;


            case "PreviousCharacter":
                // Previous walks the same ring backwards, wrapping from 1 to 3.
                if (c1)
                {
                    characters[0].SetActive(false);
                    characters[2].SetActive(true);
                    nextButton.SetActive(true);
                    c1 = false;
                     c3 = true;

                }

                else if (c2)
                {
                    characters[1].SetActive(false);
                    characters[0].SetActive(true);
                    nextButton.SetActive(true);
                    c2 = false;
                    c1 = true;
                }
                else if (c3)
                {
                    characters[2].SetActive(false);
                    characters[1].SetActive(true);
                    nextButton.SetActive(true);
                    c3 = false;
                    c2 = true;

                }

                break;


            case "Next":
                // Maps the visible character to index 1, 2 or 3 for CarSelection, which picks
                // cartexture[index - 1].
                if (c1)
                {
                    StaticClass.characterIndex = 1;
                }
                if(c2)
                {
                    StaticClass.characterIndex = 2;
                }
                if(c3)
                {
                    StaticClass.characterIndex = 3;
                }
                levelScreen.SetActive(true);
                characterPreview.SetActive(false);
                break;

            case "Back":
                  mainMenu.SetActive(true);
                  gameObject.SetActive(false);
                break;

        }

    }

}
