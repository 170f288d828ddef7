/*
 * Reads the saved unlock counts and makes the first N level buttons clickable in each list. A
 * missing key reads as 0, which leaves every button as it was.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Levelunlock : MonoBehaviour {

   int unlockedLevels;
   int  unlockedLevelsfree;

    public List<GameObject> LevelsToUnlock;
    public List<GameObject> LevelsToUnlocksfree;

    // Use this for initialization
    void Start () {

        unlockedLevelsfree = PlayerPrefs.GetInt("levelsfree", 0);
        unlockedLevels = PlayerPrefs.GetInt("levels");


        // Each saved count must not exceed its list's length, because every index below the count
        // is used directly.
        for (int i = 0; i < unlockedLevels; i++)
        {
            LevelsToUnlock[i].GetComponent<Button>().interactable = true;
        }


        for (int i = 0; i < unlockedLevelsfree; i++)
        {
            LevelsToUnlocksfree[i].GetComponent<Button>().interactable = true;
        }
    }

    void Update()
    {
        print(unlockedLevelsfree);
    }

}
