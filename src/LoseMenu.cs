using UnityEngine;
using UnityEngine.UI;

public class LoseMenu : MonoBehaviour
{
    public Text yourScoreText;
    public Text bestScoreText;
    public GameObject[] goodRewardGOs, badRewardGOs;
    public Text[] rewTexts;

    /// <summary>
    /// Shows either the reward or the no-reward object for slot id, and never hides the other.
    /// </summary>
    public void SetRewards(int id, bool isRew, int rewAmount){
        if (isRew)
        {
            goodRewardGOs[id].SetActive(true);
            rewTexts[id].text = rewAmount.ToString(); 
        }
        else
        {
            badRewardGOs[id].SetActive(true);
        }
    }
}
