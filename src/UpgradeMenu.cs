/*
 * Upgrade screen for the selected car. Awake gives each UpgradeParam row its index. On enable and
 * after every purchase, each row gets a price that grows by a fixed step per level, its level
 * display, and whether its button shows. UpgradeParam calls UpgradeParam(id, cost) to raise the
 * level, take the gold, save and refresh.
 */
using UnityEngine;

public class UpgradeMenu : MonoBehaviour {

    public UpgradeParam[] upgradeParams;
    public int selectedCar;
    public int startUpgradeCost = 50;
    public int stepUpgradeCost = 20;
    public int maxUpgradeLevel = 10;

    
	void Awake () {
        for (int i = 0; i < upgradeParams.Length; i++)
        {
            upgradeParams[i].paramId = i;
        }
	}

    void OnEnable(){
        selectedCar = PlayerData.instance.selectedCarId;
        CheckParamsButtons();
    }

    void CheckParamsButtons(){
        for (int i = 0; i < upgradeParams.Length; i++)
        {
            // Price is 50 + 20 × level, so level 3 costs 110.
            upgradeParams[i].SetCurCost(startUpgradeCost+stepUpgradeCost*PlayerData.instance.cars[selectedCar].upgradesLevels[i]);
            // The button stays shown while the level is below max − 1; with max 10, the last
            // purchase takes level 8 to 9.
            upgradeParams[i].CheckButton(PlayerData.instance.cars[selectedCar].upgradesLevels[i]<maxUpgradeLevel-1);
            // The display is level + 1, so level 9 shows 10/10 and a full slider.
            upgradeParams[i].SetParamValue(PlayerData.instance.cars[selectedCar].upgradesLevels[i]+1,maxUpgradeLevel);
        }
    }

    public void UpgradeParam(int id,int cost){
        // id is the row's index and indexes upgradesLevels, so the car needs at least as many
        // upgrade levels as there are rows.
        PlayerData.instance.cars[selectedCar].upgradesLevels[id]++;
        PlayerData.instance.gold-=cost;
        PlayerData.instance.SaveData();
        CheckParamsButtons();
        MenuController.instance.UpdateMoneyText();
    }
}
