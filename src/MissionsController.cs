using UnityEngine;

public enum MissionType
{
    KillHumans,
    KillKongs,
    KillZillas,
    KillBoss,
    FindCoins,
    WinRace,
    DestroyRockets,
    DestroyLogs,
    DestroyExplosives,
    DestroyObstacles,
    DestroyBarrels,
    DestroyBarriers
}

[System.Serializable]
public class Mission
{
    public MissionType missionType;
    public string fullDescription;
    public string shortDescription;
    public int[] possibleCountToWin;
}

/// <summary>
/// Picks neededCountMissions distinct mission types and pays gold for each completed one.
/// </summary>
public class MissionsController : MonoBehaviour
{
    public Mission[] missions;
    public Mission[] selectedMissions;

    [HideInInspector]
    public int[] neededCountToComplete;
    [HideInInspector]
    public int[] missionLevels;
    public int[] completedCounter;
    [HideInInspector]
    public bool[] completedTrigger;

    public int[] rewardsAmount;

    public int neededCountMissions = 3;

    private void Start()
    {
        SelectNewMissions();
    }

    [ContextMenu("SelectNewMissions")]
    void SelectNewMissions()
    {
        selectedMissions = new Mission[neededCountMissions];
        completedCounter = new int[neededCountMissions];
        completedTrigger = new bool[neededCountMissions];
        neededCountToComplete = new int[neededCountMissions];
        missionLevels = new int[neededCountMissions];

        bool isDouble;

        for (int i = 0; i < selectedMissions.Length; i++)
        {
            isDouble = false;

            selectedMissions[i] = missions[Random.Range(0, missions.Length)];
            // The random level indexes possibleCountToWin and later also indexes rewardsAmount.
            missionLevels[i] = Random.Range(0, selectedMissions[i].possibleCountToWin.Length);
            neededCountToComplete[i] = selectedMissions[i].possibleCountToWin[missionLevels[i]];
            
            for (int j = 0; j < i; j++)
            {
                if (selectedMissions[i].missionType == selectedMissions[j].missionType)
                {
                    isDouble = true;
                }
            }

            if (isDouble)
            {
                // A duplicate type makes this slot be redrawn, so selected types stay unique.
                i--;
            }
        }

        for (int i = 0; i < completedCounter.Length; i++)
        {
            completedCounter[i] = 0;
        }
    }

    /// <summary>
    /// Only the first matching mission is advanced, which is enough because types are unique.
    /// </summary>
    public void AddMissionProgress(MissionType type)
    {
        for (int i = 0; i < selectedMissions.Length; i++)
        {   
            if (selectedMissions[i].missionType == type)
            {
                completedCounter[i]++;

                UpdateMissionsInfo(i);
                break;
            }
        }
    }

    void UpdateMissionsInfo(int id)
    {
    }

    /// <summary>
    /// Adds the reward every time it runs, so a second call pays completed missions again.
    /// </summary>
    public void CheckComplitedMissions()
    {
        for (int i = 0; i < selectedMissions.Length; i++)
        {
            if (completedCounter[i] >= neededCountToComplete[i])
            {
                completedTrigger[i] = true;
                // rewardsAmount must have at least as many entries as the longest
                // possibleCountToWin.
                PlayerData.instance.gold += rewardsAmount[missionLevels[i]];
            }
            else{
                completedTrigger[i] = false;
            }
        }
    }
}
