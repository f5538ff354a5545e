// Stand-in for Unity's scene manager: the host registers a builder for each scene name, and a
// load takes effect at the end of the frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The host's part: what a scene holds, built in code.
        /// </summary>
        public static void RegisterBuilder(string sceneName, Action build)
        {
            Engine.sceneBuilders[sceneName] = build;
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }

        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        /// <summary>
        /// Progress rises to 1 over a few frames, and the scene loads a frame after.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { sceneName = sceneName };
            Engine.asyncLoads.Add(op);
            return op;
        }
    }
}
