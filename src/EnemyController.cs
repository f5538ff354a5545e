/*
 * Spawns the opponent cars and, for some race types, monsters. SpawnEnemys instantiates
 * countOfEnemy copies of the prefab matching the player's selected car and registers them in
 * GameController.racers. They stay disabled until the start countdown ends, then receive names and
 * avatars, and a monster kind is picked from typeRaceId. Each monster batch starts a coroutine
 * that tops the live count up to maxCount every timeBetweenSpawn seconds. AddCurCountMonsters lets
 * dying monsters lower that count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MonsterInfo {
	public GameObject monsterObject;
	public AnimationClip attackClip;
	public int maxCount = 1;
	public int countSpawnAtOneTime = 1;
}


public class EnemyController : MonoBehaviour
{
	public int countOfEnemy = 8;
	public GameObject[] Enemys;
	public List<string> EnemyNames = new List<string>(){"Barry", "D-Bell", "Fookan",
		"Oosane Bolte", "Blitzpants", "MerKury", "Chuckie Jan",
		"Quickboot", "Oscar", "Lil’ Wing", "Creed", "Bart", "Wally", "Jay"};

	public List<Sprite> EnemyAvatars;
	public List<Texture> EnemyTextures;
	public MonsterInfo[] Monsters;
	public Transform monsterStartSpawnPosition;


	[HideInInspector]
	public int curMonsterId = -1;

	public Transform enemyContainer;
	public Transform monstersContainer;
	private WaitForSeconds time = new WaitForSeconds(1);
	private int curCountMonsters;
	private int timeBetweenSpawn = 7;
	
	public void SpawnEnemys(Transform[] points)
    {
		// points must hold at least countOfEnemy entries. GameController puts the player at the
		// last one, so nine points keep eight enemies off the player's spot.
		for (int x = 0; x < countOfEnemy; x++) {
			// Enemies spawn only when a prefab exists at the selected car id.
			if (Enemys.Length >= PlayerData.instance.selectedCarId + 1) {
                GameObject enemy = Instantiate(Enemys[PlayerData.instance.selectedCarId], points[x].position, points[x].rotation, enemyContainer);
                GameController.instance.racers.Add(enemy.GetComponent<CarParameters>());
                Enemy component = enemy.GetComponent<Enemy>();
                component.racerId = x + 1;
                component.enabled = false;
                // The lambda captures this iteration's component, so each enemy gets enabled when
                // the countdown ends.
                GameController.instance.gameMenu.OnStartTimerEnd += () =>
                {
                    component.enabled = true;
                };
                enemy.SetActive(true);
			}
		}
		GameController.instance.gameMenu.SetRacerInfosCount(countOfEnemy, EnemyNames, EnemyAvatars, EnemyTextures);
		// Race types 3 to 5 map to monster kinds 0 to 2. Type 2 gets neither monsters nor
		// obstacles, and every other type activates the obstacle groups instead.
		switch (PlayerData.instance.typeRaceId) {
			case 2:
				break;
			case 3:
				curMonsterId = 0;
				break;
			case 4:
				curMonsterId = 1;
				break;
			case 5:
				curMonsterId = 2;
				GameController.instance.audioManager.monsterAudioMaxDistance = 40f;
				break;
			default:
                GameController.instance.obstaclesControl.Activate();
				break;
		}
		if(curMonsterId >= 0) {
			InstantiateMoster(Monsters[curMonsterId].monsterObject, Monsters[curMonsterId].countSpawnAtOneTime, true);
		}
	}

	private void InstantiateMoster(GameObject monster, int countToSpawn, bool isActiveAfterTimer = false) {
		for (int x = 0; x < countToSpawn; x++)
        {
			// Monsters in a batch are spaced 2 units apart along the world x axis.
			GameObject monstersObject = Instantiate(monster, monsterStartSpawnPosition.position + Vector3.right * 2 * x, monsterStartSpawnPosition.rotation, monstersContainer);
            Monster component = monstersObject.GetComponent<Monster>();
            component.enabled = false;
			if(isActiveAfterTimer) {
                GameController.instance.gameMenu.OnStartTimerEnd += () =>
                {
                    component.enabled = true;
                };
            }
			else {
                component.enabled = true;
            }
            monstersObject.SetActive(true);
		}
        curCountMonsters += countToSpawn;
        // A new counting coroutine starts with every batch, including the batches it spawns
        // itself, so several can run at the same time.
        StartCoroutine(CheckCountOfMonsters());
    }

    private IEnumerator CheckCountOfMonsters() {
        int t = 0;
        while(enabled) {
            yield return time;
            t++;
            // With a one-second wait and timeBetweenSpawn of 7, each coroutine checks every 7
            // seconds.
            if (t >= timeBetweenSpawn) {
                t = 0;
                if (curCountMonsters < Monsters[curMonsterId].maxCount) {
                    // With maxCount 5, countSpawnAtOneTime 2 and 2 alive, the gap of 3 exceeds 2,
                    // so 2 spawn. With 4 alive, the gap of 1 is spawned instead, so the count
                    // never passes maxCount.
                    if (Monsters[curMonsterId].maxCount - curCountMonsters > Monsters[curMonsterId].countSpawnAtOneTime) {
                        InstantiateMoster(Monsters[curMonsterId].monsterObject, Monsters[curMonsterId].countSpawnAtOneTime, false);
                    }
                    else {
                        InstantiateMoster(Monsters[curMonsterId].monsterObject, (Monsters[curMonsterId].maxCount - curCountMonsters), false);
                    }
                }
            }
        }
    }

	/// <summary>
	/// Takes a signed amount; Monster passes -1 when a zombie is destroyed.
	/// </summary>
	public void AddCurCountMonsters(int count) {
		curCountMonsters += count;
	}
}
