// The "menu" scene: PlayerData and the menu's six panels, laid out as the scene file would.
using UnityEngine;
using UnityEngine.UI;
using VALRABEX.Template;

public static class MenuScene
{
    static readonly Color[] carColors = { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0) };

    public static void Build()
    {
        Make.Add<PlayerData>("PlayerData", null);
        Transform prefabs = Make.Object("Prefabs", null, false).transform;

        MenuController menu = Make.Add<MenuController>("Menu", null);
        Transform root = menu.transform;
        menu.menus = new GameObject[6];
        string[] panelNames = { "StartPanel", "MainPanel", "DerbyPanel", "MonstersPanel", "LevelsPanel", "UpgradePanel" };
        for (int i = 0; i < panelNames.Length; i++)
        {
            // The levels panel stays open while its buttons are made, as in the editor.
            menu.menus[i] = Make.Object(panelNames[i], root, i == 0 || i == 4);
        }
        menu.SpinWheelGO = Make.Object("SpinWheel", root, false);

        // 0 start
        Make.Button("Play", menu.menus[0].transform, menu.ActivateMainMenu);

        // 1 main
        Transform main = menu.menus[1].transform;
        Make.Button("Derby", main, menu.ActivateDerbyMenu);
        Make.Button("Monsters", main, menu.ActivateMonstersMenu);
        Button moreGames = Make.Button("MoreGames", main);
        URLButton moreGamesUrl = moreGames.gameObject.AddComponent<URLButton>();
        moreGames.onClick.AddListener(moreGamesUrl.FreeGamesBtn);
        Button rateUs = Make.Button("RateUs", main);
        URLButton rateUsUrl = rateUs.gameObject.AddComponent<URLButton>();
        rateUs.onClick.AddListener(rateUsUrl.RateUs);
        Button earn = Make.Button("Earn", main, menu.OnEarnButtonClick);
        menu.earnButtons = new[] { earn.gameObject };
        GameObject mainGold = Make.Object("Gold", main);
        Make.Text("GoldText", mainGold.transform);
        Make.Button("BackToStart", main, menu.ActivateStartMenu);
        BuildShop(main, prefabs);

        // 2 derby and 3 monsters: each race-type button sits two levels below its card
        menu.typeRaceButtons = new Button[6];
        for (int i = 0; i < 6; i++)
        {
            Transform panel = menu.menus[i < 3 ? 2 : 3].transform;
            Transform holder = Make.Object("Holder", Make.Object("Card" + i, panel).transform).transform;
            menu.typeRaceButtons[i] = Make.Button("Type" + i, holder);
            menu.typeRaceButtons[i].gameObject.AddComponent<TypeLevelButton>();
        }
        Make.Button("BackToMain", menu.menus[2].transform, menu.ActivateMainMenu);
        Make.Button("BackToMain", menu.menus[3].transform, menu.ActivateMainMenu);

        // 4 levels: the grid's buttons are made from the prefab, as the editor tool does
        Transform levels = menu.menus[4].transform;
        menu.levelMenu = levels.gameObject.AddComponent<LevelMenu>();
        LevelsGridPopup popup = levels.gameObject.AddComponent<LevelsGridPopup>();
        popup.grid = Make.Add<GridLayoutGroup>("Grid", levels);
        popup.totalLevels = 10;
        GameObject levelButton = Make.Button("LevelButton", prefabs).gameObject;
        levelButton.AddComponent<LevelButton>();
        Make.Text("Label", levelButton.transform);
        Make.Add<Image>("Lock", levelButton.transform);
        popup.buttonPrefab = levelButton;
        popup.RespawnButtons();
        menu.levelMenu.LevelButtons = popup.grid.GetComponentsInChildren<Button>();
        Make.Button("Back", levels, menu.BackFromLevelMenu);
        levels.gameObject.SetActive(false);

        // 5 upgrades
        Transform upgrades = menu.menus[5].transform;
        UpgradeMenu upgradeMenu = upgrades.gameObject.AddComponent<UpgradeMenu>();
        string[] paramNames = { "Health", "Speed", "Handling" };
        upgradeMenu.upgradeParams = new UpgradeParam[3];
        for (int i = 0; i < 3; i++)
        {
            UpgradeParam param = Make.Add<UpgradeParam>(paramNames[i], upgrades);
            param.paramName = paramNames[i];
            param.paramNameText = Make.Text(paramNames[i] + "Name", param.transform);
            param.paramProgressText = Make.Text(paramNames[i] + "Level", param.transform);
            param.paramProgressSlider = Make.Slider(paramNames[i] + "Bar", param.transform);
            param.upgradeButton = Make.Button("Upgrade" + paramNames[i], param.transform);
            param.costText = Make.Text(paramNames[i] + "Cost", param.transform);
            upgradeMenu.upgradeParams[i] = param;
        }
        ChooseColor chooseColor = Make.Add<ChooseColor>("CarColor", upgrades);
        chooseColor.colorImage = Make.Add<Image>("ColorImage", chooseColor.transform);
        chooseColor.Cars = new GameObject[4];
        chooseColor.colorInfoArrays = new ColorInfoArray[4];
        for (int car = 0; car < 4; car++)
        {
            GameObject model = Make.Object("CarModel" + car, chooseColor.transform);
            model.AddComponent<MeshFilter>();
            chooseColor.Cars[car] = model;
            chooseColor.colorInfoArrays[car] = model.AddComponent<ColorInfoArray>();
            chooseColor.colorInfoArrays[car].colorInfos = new ColorInfo[carColors.Length];
            for (int c = 0; c < carColors.Length; c++)
            {
                chooseColor.colorInfoArrays[car].colorInfos[c] = new ColorInfo { color = carColors[c], mesh = Make.Mesh("car" + car + "color" + c) };
            }
        }
        Make.Button("ColorLeft", upgrades, chooseColor.OnLeftButtonClicck);
        Make.Button("ColorRight", upgrades, chooseColor.OnRightButtonClick);
        GameObject upgradeGold = Make.Object("Gold", upgrades);
        Make.Text("GoldText", upgradeGold.transform);
        menu.moneyTextGOs = new[] { mainGold, upgradeGold };
        Make.Button("Race", upgrades, () => menu.LoadScene("game"));
        Make.Button("Back", upgrades, menu.ActivateLevelMenu);
    }

    /// <summary>
    /// The car shop: the four cars; which are bought comes from PlayerData.
    /// </summary>
    static void BuildShop(Transform parent, Transform prefabs)
    {
        Shop shop = Make.Add<Shop>("Shop", parent);
        shop.productName = "Car";
        string[] names = { "Truck", "Offroad", "Monster", "Kart" };
        shop.costs = new[] { 0, 500, 1000, 2000 };
        shop.itemLevels = new[] { 0, 1, 2, 3 };
        shop.levelToColor = new[] { Color.white, new Color(0, 0.5f, 1), new Color(0.6f, 0, 1), new Color(1, 0.6f, 0) };
        shop.shopObjects = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject item = Make.Object("Shop" + names[i], shop.transform, false);
            item.AddComponent<ShopItemRotator>().enabled = false;
            Make.Add<MeshRenderer>("Body", item.transform);
            shop.shopObjects[i] = item;
        }
        shop.buyButton = Make.Button("Buy", shop.transform, shop.OnBuyButtonClick);
        shop.coinInBuyButton = Make.Object("Coin", shop.buyButton.transform);
        shop.costText = Make.Text("Cost", shop.buyButton.transform);
        shop.leftButton = Make.Button("ShopLeft", shop.transform, shop.MoveToRight);
        shop.rightButton = Make.Button("ShopRight", shop.transform, shop.MoveToLeft);
        shop.itemNameText = Make.Text("CarName", shop.transform);
        shop.LockItem = Make.Object("Lock", shop.transform, false);
        shop.background = Make.Add<Image>("Background", shop.transform);
    }
}

public static class LoadingScene
{
    public static void Build()
    {
        Loading loading = Make.Add<Loading>("Loading", null);
        loading.loadingSlider = Make.Slider("LoadingBar", loading.transform);
    }
}
