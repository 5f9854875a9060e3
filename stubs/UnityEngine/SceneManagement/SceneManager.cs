// Stand-in for UnityEngine.SceneManagement.SceneManager: loads the scenes that the host registered
// with Host.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Called during a frame, the scene is swapped at the end of that frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Host.LoadScene(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Host.LoadSceneAsync(sceneName);
        }
    }
}
