// Stand-in for UnityEngine.SceneManagement (Unity can't run here): there are no scene files, so
// loading a scene Single destroys every scene object (the host builds the new scene's objects),
// Additive keeps them; both log the load. Build indices map to Host.sceneNames.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                Host.DestroyAll();
                Host.activeScene = sceneName;
            }
            Debug.Log(string.Format("Loaded scene {0} ({1})", sceneName, mode));
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Host.sceneNames.Count)
            {
                Debug.LogError(string.Format("Scene with build index: {0} couldn't be loaded because it has not been added to the build settings.", sceneBuildIndex));
                return;
            }
            LoadScene(Host.sceneNames[sceneBuildIndex], mode);
        }
    }
}
