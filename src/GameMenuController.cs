/*
 * Runs the in-race interface. A three-second countdown fires OnStartTimerEnd to release the
 * racers, and the pause and continue buttons switch Time.timeScale. It fills the racer list with
 * names and avatars, and the win and lose screens pay gold, save PlayerData and may offer the next
 * race. Scene changes pass through a loading scene, with the target name stored in PlayerData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;

public class GameMenuController : MonoBehaviour
{
    public GameObject[] menus;
    public RacerInfoUI[] racerInfos;
    public Text startTimerText;
    private GameObject StartTimerTextGO;
    private bool isPause;
    public GameObject NextLevelButtonGO;
    public Text rewardText;
    public Text loseRewardText;
    private int rewardType;
    /// <summary>
    /// Starts as an empty delegate so it can be invoked with no subscriber. EnemyController adds
    /// one handler per spawned enemy and per delayed monster.
    /// </summary>
    public System.Action OnStartTimerEnd = () => { };

    void Awake()
    {
        StartTimerTextGO = startTimerText.gameObject;
    }

    private void Start()
    {
        StartTimerAtStartRace();

        MIBEVO_Show.Instance.ShowNow();
    }

    public void OnRestartButtonClick()
    {
        LoadScene("game");
    }

    public void LoadScene(string name)
    {
        // Time.timeScale is global, so it is reset to 1 before leaving; otherwise the next scenes
        // would start paused or at the half speed set by the result screens.
        SetPause(false);
        PlayerData.instance.loadSceneName = name;
        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// Slot 0 is skipped, and slots 1 to count are paired with racers[x], which must carry Enemy.
    /// Each name and avatar is drawn at random and removed from its list, so no two racers share
    /// one. avatars and textures share an index and must stay the same length. The caller's lists
    /// are shrunk by this call.
    /// </summary>
    public void SetRacerInfosCount(int count, List<string> names, List<Sprite> avatars, List<Texture> textures) {
        int randomId = -1;
        for (int x = 1; x < racerInfos.Length; x++) {
            // With 6 slots and count 3, slots 1 to 3 are filled and slots 4 and 5 are hidden. With
            // count 8, all of slots 1 to 5 are filled.
            if (x < racerInfos.Length && x < count + 1) {
                randomId = UnityEngine.Random.Range(0, names.Count);
                racerInfos[x].name.text = names[randomId];
                GameController.instance.racers[x].GetComponent<Enemy>().nameText.text = names[randomId];
                names.RemoveAt(randomId);
                randomId = Random.Range(0, avatars.Count);
                racerInfos[x].avatarImage.sprite = avatars[randomId];
                GameController.instance.racers[x].GetComponent<Enemy>().avatarMeshRenderer.material.mainTexture = textures[randomId];
                avatars.RemoveAt(randomId);
                textures.RemoveAt(randomId);
                racerInfos[x].gameObject.SetActive(true);
            }
            else {
                racerInfos[x].gameObject.SetActive(false);
            }
        }
    }

    public void StartTimerAtStartRace()
    {
        StartCoroutine(TimerAtStart());
    }

    /// <summary>
    /// Shows 3, 2, 1 one scaled second apart, with a burst of 10 flame particles each time. It then
    /// invokes OnStartTimerEnd, shows START for one more second and hides the text.
    /// </summary>
    private IEnumerator TimerAtStart() {
        StartTimerTextGO.SetActive(true);
        int t = 3;
        WaitForSeconds time = new WaitForSeconds(1);
        while(t > 0) {
            startTimerText.text = t.ToString();
            GameController.instance.flameParticles.Emit(10);
            yield return time;
            t--;
        }
        OnStartTimerEnd();
        GameController.instance.flameParticles.Play();
        startTimerText.text = "START";
        yield return time;
        StartTimerTextGO.SetActive(false);
    }

    public void SetRacerHealthSlider(int id, float value) {
        // id indexes racerInfos directly.
        racerInfos[id].health.value = value;
    }

    public void RemoveRacerHealthSlider(int id) {
        racerInfos[id].gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows only the menu at index id and hides the rest. Here 0 is used for racing, 1 for pause,
    /// 2 for lose and 3 for win.
    /// </summary>
    private void ActivateMenu(int id)
    {
        for (int x = 0; x < menus.Length; x++)
        {
            menus[x].SetActive(x == id);
        }
    }

    public void OnPauseButtonClick()
    {
        SetPause(true);
        ActivateMenu(1);
    }

    public void OnContinueButtonClick()
    {
        SetPause(false);
        ActivateMenu(0);
    }

    void SetPause(bool value)
    {
        isPause = value;
        // A scale of 0 also freezes WaitForSeconds and Time.deltaTime, so the countdown and spawn
        // coroutines pause too.
        Time.timeScale = value ? 0 : 1;
    }

    public void ShowLoseMenu() {
        // Race types above 2 use rewardInfo[1], the others rewardInfo[0]. For example, raceId 4,
        // rewardStep 50 and consolationReward 100 give 300 gold.
        rewardType = PlayerData.instance.typeRaceId > 2 ? 1 : 0;
        Time.timeScale = 0.5f;
        int tempReward = PlayerData.instance.raceId * GameController.instance.rewardInfo[rewardType].rewardStep + GameController.instance.rewardInfo[rewardType].consolationReward;
        loseRewardText.text = "Your reward: " + tempReward.ToString();
        PlayerData.instance.gold += tempReward;
        PlayerData.instance.SaveData();
        MIBEVO_Show.Instance.ShowNow();
        PlayerData.instance.raceCounts++;
        PlayerData.instance.SaveData();
        ActivateMenu(2);
    }

    public void ShowWinMenu() {
        rewardType = PlayerData.instance.typeRaceId > 2 ? 1 : 0;
        Time.timeScale = 0.5f;
        int tempReward = PlayerData.instance.raceId * GameController.instance.rewardInfo[rewardType].rewardStep + GameController.instance.rewardInfo[rewardType].reward;
        rewardText.text = "Your reward: " + tempReward.ToString();
        PlayerData.instance.gold += tempReward;
        PlayerData.instance.SaveData();

        // raceCounts is checked before this win is added, so the rating prompt appears on the
        // first, third and fifth race counted.
        if (PlayerData.instance.raceCounts == 0 || PlayerData.instance.raceCounts == 2 || PlayerData.instance.raceCounts == 4) {
            AppAdvisory.VSRATE.RateUsManager.ShowRateUsMessage();
        }

        MIBEVO_Show.Instance.ShowNow();

        PlayerData.instance.raceCounts++;
        // Winning the last open race of this type unlocks one more, capped at maxCountRaces.
        if (PlayerData.instance.raceId == PlayerData.instance.countPossibleRaces[PlayerData.instance.typeRaceId] && PlayerData.instance.countPossibleRaces[PlayerData.instance.typeRaceId] < PlayerData.instance.maxCountRaces -1) {
            PlayerData.instance.countPossibleRaces[PlayerData.instance.typeRaceId]++;
        }
        // With maxCountRaces 10, the next-race button shows only up to raceId 8.
        if (PlayerData.instance.raceId < PlayerData.instance.maxCountRaces - 1)
        {
            NextLevelButtonGO.SetActive(true);
        }
        else {
            NextLevelButtonGO.SetActive(false);
        }
        PlayerData.instance.SaveData();
        ActivateMenu(3);
    }

    public void OnNextLevelButtonClick() {
        // The new raceId is saved before the reload, and the next race scales opponents, monsters
        // and rewards by it.
        PlayerData.instance.raceId++;
        PlayerData.instance.SaveData();
        LoadScene("game");
    }
}
