/*
 * Main menu hub, reachable through the static instance. It shows one panel of menus at a time and
 * refreshes every gold display on each switch. Scene changes go through a loading scene. A
 * half-second polling loop shows the earn buttons only while a rewarded ad is available. Derby and
 * monster menus record their panel index, so the level menu's back action returns to whichever of
 * them opened it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

    public GameObject[] menus;
    public LevelMenu levelMenu;
    [HideInInspector]
    public int lastMenuId = -1;
    public static MenuController instance;

    public GameObject[] moneyTextGOs;

    public GameObject[] earnButtons;
    /// <summary>
    /// A single cached wait object is reused by every poll, so no new one is made on each pass.
    /// </summary>
    WaitForSeconds time = new WaitForSeconds(0.5f);

    public UnityEngine.UI.Button[] typeRaceButtons;
    public GameObject SpinWheelGO;
    System.Action onIncentivizedComplited;


    void Awake(){
        instance = this;
        for (int i = 0; i < typeRaceButtons.Length; i++)
        {
            typeRaceButtons[i].GetComponent<TypeLevelButton>().id = i;
            // The first TypeLevelButton found under the button's grandparent gets the same index
            // i, so that second control reports the same race type.
            typeRaceButtons[i].transform.parent.parent.GetComponentsInChildren<TypeLevelButton>()[0].id = i;
        }
    }


    void Start () {
        // Each completed rewarded ad adds 20 gold, except while the spin wheel is active.
        // Kept so that OnDestroy can unsubscribe; a menu loaded again must not pay twice.
        MIBEVO_Show.IncentivizedComplited += onIncentivizedComplited = () => {
            
            if (!SpinWheelGO.activeInHierarchy){
                PlayerData.instance.gold += 20;
                
                PlayerData.instance.SaveData();
                UpdateMoneyText();
            }
            
        };
        StartCoroutine(CheckIncentivized());
	}

    void OnDestroy(){
        MIBEVO_Show.IncentivizedComplited -= onIncentivizedComplited;
    }

    /// <summary>
    /// The target name is stored in PlayerData first, because the "loading" scene reads
    /// loadSceneName to pick what to load.
    /// </summary>
    public void LoadScene(string name){
        PlayerData.instance.loadSceneName = name;
        SceneManager.LoadScene("loading");
    }
    /// <summary>
    /// Panel indices as used here: 0 start, 1 main, 2 derby, 3 monsters, 4 level select, 5 upgrade.
    /// </summary>
    private void ActivateMenu(int id){
        for (int i = 0; i < menus.Length; i++){
            menus[i].SetActive(i==id);
        }
        UpdateMoneyText();
    }

    public void ActivateStartMenu(){
        ActivateMenu(0);
    }

    public void ActivateMainMenu(){
        ActivateMenu(1);
    }
    public void ActivateDerbyMenu(){
        lastMenuId = 2;
        ActivateMenu(2);
    }
    public void ActivateMonstersMenu(){
        lastMenuId = 3;
        ActivateMenu(3);
    }

    /// <summary>
    /// id indexes countPossibleRaces, and its value is passed on as the highest open level button;
    /// for example, 4 unlocks buttons 0 to 4.
    /// </summary>
    public void ActivateLevelMenu(int id){
        ActivateMenu(4);
        levelMenu.UpdateButtons(PlayerData.instance.countPossibleRaces[id]);
    }

    /// <summary>
    /// Same as above, but the race type comes from the stored typeRaceId.
    /// </summary>
    public void ActivateLevelMenu(){
        ActivateMenu(4);
        levelMenu.UpdateButtons(PlayerData.instance.countPossibleRaces[PlayerData.instance.typeRaceId]);
    }

    public void ActivateUpdateMenu(){
        ActivateMenu(5);
    }

    public void BackFromLevelMenu(){
        ActivateMenu(lastMenuId);
    }

    public void UpdateMoneyText(){
        for (int i = 0; i < moneyTextGOs.Length; i++)
        {
            // Each money object needs a Text on itself or on a child.
            moneyTextGOs[i].GetComponentInChildren<Text>().text = PlayerData.instance.gold.ToString();
        }
    }

    public void OnEarnButtonClick(){
        // Only requests the ad; the gold reward arrives through the completion handler set up in
        // Start.
        MIBEVO_Show.Instance.ShowIncentivized();
    }
    /// <summary>
    /// The loop checks every 0.5 s. Once the component is disabled, the while condition ends it at
    /// the next check.
    /// </summary>
    IEnumerator CheckIncentivized(){
        while (enabled)
        {
            yield return time;
            bool available = MIBEVO_Show.IncentivizedAvailable;
            for (int i = 0; i < earnButtons.Length; i++)
            {
                earnButtons[i].SetActive(available);
            }
        }
    }


}
