using UnityEngine;

/// <summary>
/// Default race payouts.
/// </summary>
[System.Serializable]
public class RaceRewardInfo{

    public int reward = 120;
    public int consolationReward = 60;
    public int rewardStep = 30;
}
