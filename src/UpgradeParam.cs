/*
 * One upgradable stat row. It finds its UpgradeMenu in a parent, shows its name, level progress as
 * text and slider, and its price. A click sends its index and price back to the menu. The menu
 * sets the index, price, visibility and progress, and CheckButton rechecks affordability against
 * PlayerData's gold each time it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeParam : MonoBehaviour {
    [HideInInspector]
    public int paramId;
    public string paramName;
    public Text paramNameText;
    public Text paramProgressText;
    public Slider paramProgressSlider;
    public Button upgradeButton;
    GameObject upgradeButtonGO;
    public Text costText;
    public int cost;
    UpgradeMenu upgradeMenu;
    public void Awake(){
        upgradeMenu = GetComponentInParent<UpgradeMenu>();
        paramNameText.text = paramName;
        upgradeButtonGO = upgradeButton.gameObject;
        // The listener is added once in Awake, so a click runs OnUgradeButtonClick exactly once.
        upgradeButton.onClick.AddListener(() =>
        {
            OnUgradeButtonClick();
        }
            );
    }

    public void SetParamValue(int cur, int max){
        paramProgressText.text = cur.ToString() + "/" + max.ToString();
        // Casting to float keeps the ratio: 3 of 10 gives 0.3 instead of integer division's 0.
        float fcur = cur;
        float fmax = max;
        paramProgressSlider.value = fcur / fmax;
    }

    public void SetCurCost(int cost){
        this.cost = cost;
        costText.text = cost.ToString();
    }

    public void CheckButton(bool isActivate = true){
        // Fetched here too in case CheckButton runs before Awake has cached it.
        if (upgradeButtonGO==null)
        {
            upgradeButtonGO = upgradeButton.gameObject;
        }
        upgradeButtonGO.SetActive(isActivate);
        // Uses the cost set by SetCurCost, so the price must be set first, as CheckParamsButtons
        // does.
        upgradeButton.interactable = PlayerData.instance.gold >= cost;
    }

    public void OnUgradeButtonClick()
    {
        upgradeMenu.UpgradeParam(paramId, cost);
    }
}
