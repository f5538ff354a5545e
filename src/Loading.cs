using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
    public Slider loadingSlider;
    private AsyncOperation asyncO;
    // Use this for initialization
    void Start () {
        // The scene name is set by MenuController.LoadScene before the "loading" scene opens.
        asyncO = SceneManager.LoadSceneAsync(PlayerData.instance.loadSceneName);
	}
	
	// Update is called once per frame
	void Update () {
        // Progress runs from 0 to 1, matching a slider with the default range.
        loadingSlider.value = asyncO.progress;
	}
}
