/*
 * Builds a grid of level buttons from a prefab. RespawnButtons destroys every child of the grid,
 * then adds totalLevels new buttons. Each button is labelled from 1 and gets a LevelButton id
 * counted from startId. The class runs in edit mode, so the grid can be rebuilt in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VALRABEX.Template {
    [ExecuteInEditMode]
    public class LevelsGridPopup : MonoBehaviour {

        [Header("Levels")]
        public GridLayoutGroup grid;

        public bool showStars;
        public bool allAvaliable;
        public int totalLevels;
        public GameObject buttonPrefab;
        public int buttonSize = 240;
        public int startId;

        [SerializeField]
        public System.Action otherActions;

        protected void Awake() {
        }

        public void RespawnButtons() {
            // Children are copied into an array first, because destroying them while indexing
            // GetChild would shift the remaining indices.
            var allChildren = new GameObject[grid.transform.childCount];
            // поиск дочерних объектов
            for (int i = 0; i < allChildren.Length; i++) {
                allChildren[i] = grid.transform.GetChild(i).gameObject;
            }
            // уничтожение дочерних объектов
            foreach(var child in allChildren) {
                DestroyImmediate(child);
            }
            // создание кнопок по-новой
            for (int i = 0; i < totalLevels; i++) {
                AddLevelButton(startId, i);
            }
        }

        protected void AddLevelButton(int startId, int levelIndex) {

            if (buttonPrefab == null) {
                Debug.LogError("Добавьте префаб кнопки");
                return;
            }

            var newButton = Instantiate(buttonPrefab);
            newButton.transform.SetParent(grid.transform, false);
            newButton.transform.SetSiblingIndex(startId + levelIndex);
            // With startId 10 and levelIndex 0, the button is named LevelButton11, labelled 1 and
            // given id 10.
            newButton.name = "LevelButton" + (startId + levelIndex + 1);

            newButton.GetComponentInChildren<Text>().text = (levelIndex + 1).ToString();
            newButton.GetComponent<LevelButton>().id = startId + levelIndex;
            newButton.GetComponent<LevelButton>().Init();
        }
    }
}
