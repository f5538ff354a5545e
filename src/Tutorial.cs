/*
 * Shows a chain of tutorial panels while the game is paused. On Start it opens the first panel
 * only if PlayerData says the tutorial has not been shown yet. Each close click moves to the next
 * panel, and after the last one it records the tutorial as shown and resumes time.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public GameObject TutorialPanel;
	public GameObject[] tutorials;
	PlayerData Data;
	int curTutorial;

	// Use this for initialization
	void Start () {
		ShowTutorial(false);
	}

	public void ShowTutorial(bool isForced){
		curTutorial = 0;
		Data = PlayerData.instance;
		// isForced replays the tutorial even after it has been shown.
		if (!Data.tutorialShow || isForced) {
			if (tutorials.Length > 0) {
				TutorialPanel.SetActive(true);
				tutorials[curTutorial].SetActive(true);
				// Time.timeScale 0 pauses scaled time until the last panel is closed.
				Time.timeScale = 0;
			}
		}
	}

	public void OnCloseButtonClick(){
		tutorials [curTutorial].SetActive (false);
		curTutorial++;
		if (tutorials.Length >curTutorial) {
			tutorials[curTutorial].SetActive(true);
		} else {
			Data.SetTutorialShownAndSave();    
			TutorialPanel.SetActive (false);
			Time.timeScale = 1;
		}
	}
}
