/*
 * Holds the scene-wide references reached through the static instance, plus the list of racers
 * still alive. Start spawns the player at the last spawn point and the enemies at the others. An
 * enemy's Death calls CheckWin. Win and Lose show the result menu, clear the camera's player car
 * and play the final sound, and isGameFinish lets only the first result count.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController instance;
    public GameMenuController gameMenu;
    [HideInInspector]
    public List<CarParameters> racers = new List<CarParameters>();
    public PlayerCarControl playerControl;
    public EnemyController enemys;
    public CarCamera carCamera;
    public AudioManager audioManager;
    public Transform[] spawnPoints;
    public FlameParticles flameParticles;
    public ActivateObstacles obstaclesControl;
    public int[] healthSteps;

    private bool isGameFinish;
    public RaceRewardInfo[] rewardInfo;


    void Awake()
    {
        instance = this;
        // audioManager must be assigned in the scene, since it is used already in Awake.
        audioManager.PlayIngameBackgroundSound();
    }


    void Start()
    {
        SpawnRacers();
    }

    [ContextMenu("Lose")]
    public void Lose()
    {
        if (!isGameFinish)
        {
            gameMenu.ShowLoseMenu();
            isGameFinish = true;
            carCamera.playerCar = null;
            GameController.instance.audioManager.PlayFinalSound();
        }
    }

    public void CheckWin()
    {
        // A win needs exactly one racer left, and that racer must carry PlayerCarControl. While
        // enemies remain in the list, nothing happens.
        if (racers.Count == 1 && racers[0].GetComponent<PlayerCarControl>())
        {
            Win();
        }
    }

    [ContextMenu("Win")]
    public void Win()
    {
        if (!isGameFinish)
        {
            gameMenu.ShowWinMenu();
            isGameFinish = true;
            carCamera.playerCar = null;
            GameController.instance.audioManager.PlayFinalSound();
        }
    }

    public void SpawnRacers() {
        playerControl.SpawnPlayer(spawnPoints[spawnPoints.Length - 1]);
        enemys.SpawnEnemys(spawnPoints);
    }
}
