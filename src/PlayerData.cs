/*
 * Player profile kept as a single object. The first instance survives scene loads and becomes
 * PlayerData.instance, and later copies destroy themselves. It keeps several things in PlayerPrefs
 * under fixed keys: gold, best score, selected car and color, each car's purchase flag and upgrade
 * levels, race progress, and the tutorial flag. These are read once at startup and written
 * together by SaveData. With no saved gold key it falls back to defaults, and debug builds then
 * start with plenty of gold and every level open.
 */
using UnityEngine;



public class PlayerData : MonoBehaviour {
    public static PlayerData instance;

    public string loadSceneName = "game";
    #region Money

    private int _gold;

    public int gold {
        get { return _gold; }
        set {
            _gold = value;
        }
    }

    #endregion
    #region Cars & colors

    //выбранная машишка
    public int selectedCarId =1;
    public int maxCountRaces=10;

    public int bestScore;
    public int selectedCarColorId;

    #region car parametrs
    [HideInInspector]
    public Car[] cars;

    #endregion
    #endregion

    
    public int raceCounts;

    public bool tutorialShow;

    public int raceId;
    public int typeRaceId;

    /// <summary>
    /// For each race type, the highest unlocked level index; LevelMenu.UpdateButtons receives this
    /// value.
    /// </summary>
    public int[] countPossibleRaces;

    private void Awake(){
        
        // Runs before the singleton check, so the car table exists before LoadData overwrites its
        // bought flags and upgrade levels.
        SetCars();
        if (instance==null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
            LoadData();
        }
        else if(instance!=this){
            Destroy(gameObject);
        }
    }

    private void SetCars(){
        // The array index is the car id used in the "carsBought" + i and "cars" + i + "Upgrade" +
        // j keys and in selectedCarId.
        cars = new Car[4];
        cars[0] = new Car(0,140f,true, "Truck"  ,true,0);
        cars[1] = new Car(0,120f,true, "Offroad",true,0);
        cars[2] = new Car(0,150f,true, "Monster",true,0);
        cars[3] = new Car(0,100f,true, "Kart"   ,true,0);
    }

    private void Initialize(){
        tutorialShow = false;
      raceCounts = 0;
    }
    //Загрузка данных
    public void LoadData(){
        Debug.Log("Load data");
        // The gold key marks a saved profile; without it none of the other keys are read.
        if (!PlayerPrefs.HasKey("GoldCurrent"))
        {
            LoadDefault();
            return;
        }

        gold = PlayerPrefs.GetInt("GoldCurrent");
        bestScore = PlayerPrefs.GetInt("bestScore");
        selectedCarId = PlayerPrefs.GetInt("selectedCarId");
        selectedCarColorId = PlayerPrefs.GetInt("selectedCarColorId");
        raceCounts = PlayerPrefs.GetInt("raceCounts");

        for (int i = 0; i < cars.Length; i++)
        {
            // PlayerPrefs has no bool type, so 1 means bought and any other value, including a
            // missing key, reads as not bought.
            cars[i].bought = PlayerPrefs.GetInt("carsBought" + i) == 1? true:false;
            for (int j = 0; j < cars[i].upgradesLevels.Length; j++)
            {
                // For example, car 1's upgrade 3 uses the key "cars1Upgrade3"; a missing key reads
                // as 0.
                cars[i].upgradesLevels[j] = PlayerPrefs.GetInt("cars" + i + "Upgrade" + j);
            }
        }

        //race system
        raceId = PlayerPrefs.GetInt("raceId");
        typeRaceId = PlayerPrefs.GetInt("typeRaceId");
        maxCountRaces = PlayerPrefs.GetInt("maxCountRaces");

        // Six race types, read from the keys countPossibleRaces0 to countPossibleRaces5.
        countPossibleRaces = new int[6];

        for (int i = 0; i < countPossibleRaces.Length; i++)
        {
            countPossibleRaces[i] = PlayerPrefs.GetInt("countPossibleRaces"+i);
        }

        tutorialShow = PlayerPrefs.GetInt("tutorialShow")==1?true:false;
    }
    
    //Загрузка сброса
    private void LoadDefault(){
        // Fields not set here keep their initial values, for example selectedCarId stays 1;
        // nothing is written to PlayerPrefs until the next SaveData.
        gold = 0;
        bestScore = 0;

        maxCountRaces = 10;
        countPossibleRaces = new int[6];
        for (int i = 0; i < countPossibleRaces.Length; i++)
        {
            countPossibleRaces[i] = 0;
        }


        // Debug builds get 100000 gold and a count of 10 - 1 = 9 per race type, which opens level
        // buttons 0 to 9.
        if (Debug.isDebugBuild) {
            gold = 100000;
            for (int i = 0; i < countPossibleRaces.Length; i++)
            {
                countPossibleRaces[i] = maxCountRaces-1;
            }
        }
        Initialize();
    }

    //Сохранение данных
    public void SaveData(){
        // Writes every key that LoadData reads, so the key names in the two methods must match,
        // and then flushes them with PlayerPrefs.Save.
        PlayerPrefs.SetInt("GoldCurrent", gold);
        PlayerPrefs.SetInt("bestScore", bestScore);
        
        PlayerPrefs.SetInt("selectedCarColorId", selectedCarColorId);
        PlayerPrefs.SetInt("selectedCarId", selectedCarId);
        PlayerPrefs.SetInt("raceCounts", raceCounts);

        for (int i = 0; i < cars.Length; i++)
        {
            PlayerPrefs.SetInt("carsBought" + i, cars[i].bought?1:0);
            for (int j = 0; j < cars[i].upgradesLevels.Length; j++)
            {
                PlayerPrefs.SetInt("cars" + i + "Upgrade" + j, cars[i].upgradesLevels[j]);
            }
        }

        //race system
        PlayerPrefs.SetInt("raceId", raceId);
        PlayerPrefs.SetInt("typeRaceId", typeRaceId);
        PlayerPrefs.SetInt("maxCountRaces", maxCountRaces);
        for (int i = 0; i < countPossibleRaces.Length; i++)
        {
            PlayerPrefs.SetInt("countPossibleRaces" + i, countPossibleRaces[i]);
        }

        PlayerPrefs.SetInt("tutorialShow", tutorialShow?1:0);
        PlayerPrefs.Save();
    }


    //quit
    private void OnApplicationQuit(){
        SaveData();
    }

    /// <summary>
    /// Sets only the tutorial key and does not call PlayerPrefs.Save; the next SaveData flushes it.
    /// </summary>
    public void SetTutorialShownAndSave(){
        tutorialShow = true;
        PlayerPrefs.SetInt("tutorialShow", tutorialShow ? 1 : 0);
    }

    //Reset
    [ContextMenu("Clear")]
    public void ClearData(){
        // With every key removed, the next LoadData finds no gold key and loads defaults; in
        // memory, only the tutorial flag and race count are reset here.
        PlayerPrefs.DeleteAll();
        Initialize();
    }
}
