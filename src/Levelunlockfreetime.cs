/*
 * Same unlock pass as the regular level screen. On start it enables the first N buttons of each
 * list from the "levels" and "levelsfree" counts, where a missing key gives 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Levelunlockfreetime : MonoBehaviour
{

    int unlockedLevels;
    int unlockedLevelsfree;

    public List<GameObject> LevelsToUnlock;
    public List<GameObject> LevelsToUnlocksfree;

    // Use this for initialization
    void Start()
    {

        unlockedLevelsfree = PlayerPrefs.GetInt("levelsfree", 0);
        unlockedLevels = PlayerPrefs.GetInt("levels");


        // Buttons past the saved count are left untouched, so they keep whatever interactable
        // state the scene gave them.
        for (int i = 0; i < unlockedLevels; i++)
        {
            LevelsToUnlock[i].GetComponent<Button>().interactable = true;
        }


        for (int i = 0; i < unlockedLevelsfree; i++)
        {
            LevelsToUnlocksfree[i].GetComponent<Button>().interactable = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }






}
