using UnityEngine;
using UnityEngine.UI;

public class MissionsInfo : MonoBehaviour
{
    public TextArray[] fullMissionsTexts;
    public TextArray[] shortMissionsTexts;
    public TextArray[] countersTexts;

    /// <summary>
    /// Ids beyond the configured text arrays are ignored instead of throwing.
    /// </summary>
    public void SetMissionTexts(int id, string fullText, int countToWin, string shortText)
    {
        fullText = ParseFullText(fullText, countToWin);

        if (id < fullMissionsTexts.Length)
        {
            for (int i = 0; i < fullMissionsTexts[id].texts.Length; i++)
            {
                fullMissionsTexts[id].texts[i].text = fullText;
            }
        }
        if (id < shortMissionsTexts.Length)
        {
            for (int i = 0; i < shortMissionsTexts[id].texts.Length; i++)
            {
                shortMissionsTexts[id].texts[i].text = shortText;
            }
        }
    }
     
    public void SetMissionCounterText(int id, int cur, int max)
    {
        if (id < countersTexts.Length)
        {
            for (int i = 0; i < countersTexts[id].texts.Length; i++)
            {
                // Once cur reaches max, the counter turns green and shows "done!".
                if (cur < max)
                {
                    countersTexts[id].texts[i].text = cur.ToString() + "/" + max.ToString();
                }
                else
                {
                    countersTexts[id].texts[i].color = Color.green;
                    countersTexts[id].texts[i].text = "done!";
                }
            }
        }
    }

    /// <summary>
    /// Replaces only the first '*' with k, for example "Kill * humans" with 5 gives "Kill 5
    /// humans".
    /// </summary>
    string ParseFullText(string str, int k)
    {
        int i = str.IndexOf('*');
        if (i != -1)
        {
            return str.Substring(0, i) + k.ToString() + str.Substring(++i);
        }
        else
        {
            return str;
        }
    }
}
