/*
 * Shop carousel that walks through shopObjects one at a time. It shows the current item's price,
 * or GO! once owned, its name, and a background that fades toward a color tied to its level. A
 * locked shop disables the arrows and buy button and shows Closed. Otherwise it hides every item
 * and restarts at the first one; a Car product also copies purchase flags, names and may-buy flags
 * from PlayerData's cars. Arrow moves keep the current item and its neighbours visible on separate
 * render layers, and only the current one rotates. Buying subtracts gold, marks the item bought
 * and saves; clicking an owned item selects it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

    #region members

    //объект, представляющий объект в магазине
    [HideInInspector]
    public GameObject[] shopObjects;

    /// <summary>
    /// Purchase flag per carousel index. costs, names, isCanBuy and itemLevels use the same index.
    /// </summary>
    [HideInInspector]
    public bool[] objectsBought;


    /// <summary>
    /// Stays -1 until an owned item is selected.
    /// </summary>
    public int selectedItemId = -1;
    /// <summary>
    /// Any name containing "Car" makes the shop mirror PlayerData.cars and write purchases and
    /// selection back to it.
    /// </summary>
    public string productName = string.Empty;

    //Массив, хранящий ценники для каждого объекта в магазине
    public int[] costs;
    public Button buyButton;
    public Button leftButton;
    public Button rightButton;
    public Text costText;
    public GameObject coinInBuyButton;

    /// <summary>
    /// Index of the item on show, kept between 0 and shopObjects.Length - 1 by the arrow logic.
    /// </summary>
    int curItem;

    public GameObject LockItem;
    public bool isLockItems;

    public Text itemNameText;
    [HideInInspector]
    public bool isNeedFastUpdatePlayer = true;

    [HideInInspector]
    public string[] names;

    [HideInInspector]
    public bool[] isCanBuy;
    
    
    public Image background;
    /// <summary>
    /// Background target color per item level; for example, itemLevels[2] = 1 fades toward
    /// levelToColor[1] while item 2 is current.
    /// </summary>
    public Color[] levelToColor;
    public int[] itemLevels;
    #endregion
    //SpecHandlers:
    //Начало
    private void OnEnable() {

        
        if (!isLockItems) {

            // Items left shown by earlier browsing are hidden before the carousel starts again.
            for (int i = 0; i < shopObjects.Length; i++) {
                shopObjects[i].SetActive(false);
            }
            // Each enable restarts at the first item, which is why the left arrow is disabled
            // below.
            curItem = 0;
            // A "Car" product shows the cars that PlayerData keeps, bought ones included.
            if (productName.Contains("Car")) {
                // ConvertAll builds new arrays of copied bools, so later changes to objectsBought
                // do not reach PlayerData; that is why purchases also go through SaveToData.
                objectsBought = System.Array.ConvertAll(PlayerData.instance.cars, car => car.bought);
                names = System.Array.ConvertAll(PlayerData.instance.cars, car => car.name);
                isCanBuy = System.Array.ConvertAll(PlayerData.instance.cars, car => car.isCanBuy);
            }
			//ставим активный лк первую машинку
            GetCurrentItemInfo();


            leftButton.interactable = false;
            rightButton.interactable = true;

            // Touches curItem + 1, so an unlocked shop needs at least two shopObjects.
            SetLayersAtStart();
        }
        else {
			//Если закрыто - дактиваем кнопки
            leftButton.interactable = false;
            rightButton.interactable = false;
			
			//Деактиваем кнопку покупки и монету, оставляя надпись CLOSED и пустое имя
            coinInBuyButton.SetActive(false);
            costText.text = "Closed";
            buyButton.interactable = false;
            itemNameText.text = string.Empty;
        }
        // The lock overlay is visible exactly when the shop is locked.
        CloseItemActive(isLockItems);

    }

    /// <summary>
    /// Reused buffer for renderer lookups in SetLayer.
    /// </summary>
    private Renderer[] tempRenderers;
    private void SetLayersAtStart() {
        // The first item goes on the current-item layer and starts rotating; the second is shown
        // on the next-item layer.
        SetLayer(shopObjects[curItem], LayerMask.NameToLayer("CurShopCar"), true);
        SetLayer(shopObjects[curItem + 1], LayerMask.NameToLayer("NextShopCar"), true);
        shopObjects[curItem].GetComponent<ShopItemRotator>().SetRotatorEnabled(true);
    }

    public void SetShop() {
        // Re-runs the whole enable setup on demand, resetting the carousel to the first item.
        OnEnable();
    }

    public void MoveToLeft() {
        if (this.gameObject.activeSelf)
        {
            // "Left" passes 1, which advances curItem to the next index; it only acts while this
            // object itself is active.
            OnArrowButtonDown(1);
        }
    }

    public void MoveToRight() {
        if (this.gameObject.activeSelf)
        {
            OnArrowButtonDown(-1);
        }
    }

    /// <summary>
    /// Example with five items at curItem 1 and i = 1: item 1 is hidden, curItem becomes 2 and goes
    /// on the current layer with rotation on, item 3 goes on the next layer, item 1 is shown again
    /// on the previous layer, and item 0 is hidden. At most three items stay visible.
    /// </summary>
    public void OnArrowButtonDown(int i) {

        // Hiding the old current item first is safe, because the neighbour pass below shows it
        // again on its new layer.
        shopObjects[curItem].SetActive(false);
        if (i == 1) // Left Arrow.
        {
            // At the last index nothing moves, but the item info is still refreshed at the end.
            if (curItem < shopObjects.Length - 1) {


                curItem++;

                #region LayerManager

                SetLayer(shopObjects[curItem], LayerMask.NameToLayer("CurShopCar"), true);
                // The null check lets items without a ShopItemRotator pass through the move.
                if (shopObjects[curItem].GetComponent<ShopItemRotator>())
                {
                    shopObjects[curItem].GetComponent<ShopItemRotator>().SetRotatorEnabled(true);
                }

                // On the last item there is no next neighbour, so the forward arrow is disabled
                // instead.
                if (curItem == shopObjects.Length - 1) {
                    rightButton.interactable = false;
                }
                else {
                    SetLayer(shopObjects[curItem + 1], LayerMask.NameToLayer("NextShopCar"), true);
                    if (shopObjects[curItem+1].GetComponent<ShopItemRotator>())
                    {
                        shopObjects[curItem+1].GetComponent<ShopItemRotator>().SetRotatorEnabled(false);
                    }
                }

                SetLayer(shopObjects[curItem - 1], LayerMask.NameToLayer("PrevShopCar"), true);
                if (shopObjects[curItem-1].GetComponent<ShopItemRotator>())
                {
                    shopObjects[curItem-1].GetComponent<ShopItemRotator>().SetRotatorEnabled(false);
                }

                leftButton.interactable = true;
                #endregion

                // True once curItem is 2 or more; the item two places back has just left the
                // three-item window.
                if (curItem - 2 > -1) {
                    shopObjects[curItem - 2].SetActive(false);
                }
            }
        }
        else if (i == -1) // Right Arrow.
        {

            // At index 0 nothing moves.
            if (curItem > 0) {
                #region LayerManager
                curItem--;

                SetLayer(shopObjects[curItem], LayerMask.NameToLayer("CurShopCar"), true);
                if (shopObjects[curItem].GetComponent<ShopItemRotator>())
                {
                    shopObjects[curItem].GetComponent<ShopItemRotator>().SetRotatorEnabled(true);
                }
                if (curItem == 0) {
                    leftButton.interactable = false;
                }
                else {
                    SetLayer(shopObjects[curItem - 1], LayerMask.NameToLayer("PrevShopCar"), true);
                    if (shopObjects[curItem-1].GetComponent<ShopItemRotator>())
                    {
                        shopObjects[curItem - 1].GetComponent<ShopItemRotator>().SetRotatorEnabled(false);
                        
                    }
                }

                SetLayer(shopObjects[curItem + 1], LayerMask.NameToLayer("NextShopCar"), true);
                if (shopObjects[curItem + 1].GetComponent<ShopItemRotator>())
                {
                    shopObjects[curItem + 1].GetComponent<ShopItemRotator>().SetRotatorEnabled(false);
                }

                rightButton.interactable = true;
                #endregion

                // Hides the item two places ahead, which has just left the window.
                if (curItem + 2 < shopObjects.Length) {
                    shopObjects[curItem + 2].SetActive(false);
                }
            }
        }
        else
        {
            // Any other value only logs, and the info refresh below still runs.
            Debug.Log("arrowTurnEror");
        }
        GetCurrentItemInfo();
    }


	//Обертка для установки лэйера, подхватывает все рендереры в обьекте и его детях.
    private void SetLayer(GameObject go, int layer, bool isActive) {
        // The layer is set on each renderer's GameObject, so objects with no renderer in the
        // subtree keep their layer; go is then shown or hidden according to isActive.
        tempRenderers = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < tempRenderers.Length; i++) {
            tempRenderers[i].gameObject.layer = layer;
        }
        go.SetActive(isActive);
    }

    /// <summary>
    /// Turns on the buy button and coin and shows the price, then overrides them for owned items.
    /// Each call starts a new background fade.
    /// </summary>
    private void GetCurrentItemInfo() {
        buyButton.gameObject.SetActive(true);
        shopObjects[curItem].SetActive(true);
        coinInBuyButton.SetActive(true);
        costText.text = costs[curItem].ToString();
        itemNameText.text = names[curItem];

        if (objectsBought[curItem]) {
            buyButton.interactable = true;
            costText.text = "GO!";
            coinInBuyButton.SetActive(false);
        }
        else {
            BuyButtonCheck();
        }
        StartCoroutine(ChangeBackbroundColor());
    }

	//Корутин изменения фона шмотки в зависимости от ее "класса"
    private IEnumerator ChangeBackbroundColor() {
        // 40 steps of 0.025 s take about one second. Each step covers 2.5% of the remaining gap,
        // so the fade ends about 64% of the way to the target (1 − 0.975^40 ≈ 0.64). curItem is
        // read on every step, so changing items mid-fade retargets the fade.
        WaitForSeconds time = new WaitForSeconds(0.025f);
        int i = 40;
        while (i > 0) {
            yield return time;
            background.color = Color.Lerp(background.color, levelToColor[itemLevels[curItem]], 0.025f);
            i--;
        }
    }

	//Закрытие кнопки покупки
    private void BuyButtonCheck() {
        // For example, 100 gold against a cost of 150 leaves the button visible but not clickable.
        bool isCanbuy = PlayerData.instance.gold >= costs[curItem];
		//если предмет одноразовый - убираем кнопку покупки насовсем
        if (!isCanBuy[curItem]) {
            buyButton.gameObject.SetActive(false);
        }

        buyButton.interactable = isCanbuy;
    }

	//Нажатие кнопки покупки, пересохранение данных и установка машины
    public void OnBuyButtonClick() {
        // Gold is not rechecked here; the interactable state set by BuyButtonCheck is what blocks
        // a purchase the player cannot afford.
        if (!objectsBought[curItem]) {
            PlayerData.instance.gold -= costs[curItem];

            // Writes the flag into PlayerData.cars before SaveData below, so the purchase is
            // persisted.
            SaveToData();
            objectsBought[curItem] = true;

            PlayerData.instance.SaveData();
            MenuController.instance.UpdateMoneyText();
            GetCurrentItemInfo();
        }
        else {
            // Clicking an owned item, labelled GO!, selects it instead of buying it.
            SelectItem();
        }
    }

    public void OnHomeButtonClick() {
        if (shopObjects[curItem] != null)
        {
            shopObjects[curItem].SetActive(false);
        }
    }

    private void SelectItem() {
		// Only Car products change the saved car; other products record the choice only in
		// selectedItemId.
		if (productName.Contains("Car")){
			PlayerData.instance.selectedCarId = curItem;
		}

        selectedItemId = curItem;
        PlayerData.instance.SaveData();
        GetCurrentItemInfo();
    }


    private void SaveToData() {
		if (productName.Contains("Car")){
			PlayerData.instance.cars[curItem].bought = true;
		}
    }

    private void CloseItemActive(bool isActive) {
        LockItem.SetActive(isActive);
    }

    //сеттер
    public void SetIsFastUpdatePlayer(bool isSet){
        isNeedFastUpdatePlayer=isSet;
    }
    
}
