// Stand-in for the ad service (not rebuilt): an interstitial and a rewarded video that are only
// written out; a finished rewarded video raises IncentivizedComplited.
using System;

public class MIBEVO_Show
{
    static MIBEVO_Show instance;

    public static MIBEVO_Show Instance
    {
        get { return instance ?? (instance = new MIBEVO_Show()); }
    }

    /// <summary>
    /// A rewarded video is ready.
    /// </summary>
    public static bool IncentivizedAvailable = true;

    public static event Action IncentivizedComplited;

    public void ShowNow()
    {
        Console.WriteLine("Ad: interstitial");
    }

    public void ShowIncentivized()
    {
        Console.WriteLine("Ad: rewarded video");
        if (IncentivizedComplited != null) IncentivizedComplited();
    }
}
