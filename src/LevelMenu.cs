/*
 * Level-select grid. UpdateButtons unlocks the buttons up to an open-level count: an unlocked
 * button shows its label, and a locked button shows its lock image instead. Both child components
 * are looked up the first time they are needed and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenu : MonoBehaviour {

    public Button[] LevelButtons;
    private Text[] levelTexts;
    private Image[] levelLockImages;


    // Use this for initialization
    void Awake(){
        levelTexts = new Text[LevelButtons.Length];
        levelLockImages = new Image[LevelButtons.Length];
    }

    public void UpdateButtons(int countOpenLevels){
        
        for (int i = 0; i < LevelButtons.Length; i++)
        {
            // The comparison is <=, so a count of 0 still opens button 0, and a count of 3 opens
            // buttons 0 to 3.
            bool isActive = i<=countOpenLevels;

            LevelButtons[i].interactable = isActive;


            if (levelTexts[i]==null)
            {
                levelTexts[i] = LevelButtons[i].GetComponentInChildren<Text>();
            }
            levelTexts[i].gameObject.SetActive(isActive);

            if (levelLockImages[i]==null)
            {
                // The lock icon is taken as the second Image returned by the child search, so the
                // button hierarchy must keep it in that position.
                levelLockImages[i] = LevelButtons[i].GetComponentsInChildren<Image>()[1];
            }
            levelLockImages[i].gameObject.SetActive(!isActive);
        }
        
    }
}
