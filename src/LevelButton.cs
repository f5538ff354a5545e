/*
 * Button that, on click, stores its level id as PlayerData.instance.raceId and opens the update
 * menu when a MenuController instance exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    // уровень
    public int id = -1;

    public void Init()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            PlayerData.instance.raceId = id;

            if (MenuController.instance)
                MenuController.instance.ActivateUpdateMenu();
        });
    }

    void Start()
    {
        Init();
    }
}
