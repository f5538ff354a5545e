/*
 * Switches on a random subset of obstacles from one randomly chosen group. This happens in Start
 * when activateAtStart is set, or whenever another script calls Activate.
 */
using UnityEngine;

public class ActivateObstacles : MonoBehaviour
{
    public bool activateAtStart;
    public GameObjectArray[] ObstaclesGroups;
    public float chanceToActiveObstacle = 0.5f;

    private void Start()
    {
        if (activateAtStart) {
            Activate();
        }
    }

    public void Activate() {
        // The int overload of Random.Range excludes the upper bound, so any group index from 0 to
        // Length - 1 can be picked.
        int groupId = UnityEngine.Random.Range(0, ObstaclesGroups.Length);
        for (int x = 0; x < ObstaclesGroups[groupId].objects.Length; x++) {
            if(UnityEngine.Random.value < chanceToActiveObstacle) {
                ObstaclesGroups[groupId].objects[x].SetActive(true);
            }
        }
    }
}
