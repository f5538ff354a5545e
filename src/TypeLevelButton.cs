/*
 * Makes a UI button, when clicked, store its id as the race type, pick a car for it and open the
 * level menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypeLevelButton : MonoBehaviour {

	public int id = -1;

	// Use this for initialization
	void Start () {
		Init ();
	}

	public void Init(){

		// Clearing first keeps repeated Init calls from stacking handlers.
		GetComponent<Button> ().onClick.RemoveAllListeners ();
		GetComponent<Button> ().onClick.AddListener (
			delegate {
				Debug.Log(id);
				PlayerData.instance.typeRaceId = id;

				switch(id){
				case 0:
					PlayerData.instance.selectedCarId = 1;
					break;
				case 1:
					PlayerData.instance.selectedCarId = 2;
					break;
				case 2:
					PlayerData.instance.selectedCarId = 0;
					break;
				// Ids outside 0 to 2, including the unset -1, get car 3.
				default:
					PlayerData.instance.selectedCarId = 3;
					break;
				}

				MenuController.instance.ActivateLevelMenu(id);
			}
		);
	}
}
