// Stand-in for the Unity engine, which no registry serves: scene loading, printed, and the UI text.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    // Loading makes the build index the active scene and keeps the objects.
    public static class SceneManager
    {
        static Scene activeScene;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Console.WriteLine("[scene] load build index " + sceneBuildIndex);
            activeScene.buildIndex = sceneBuildIndex;
            return new AsyncOperation { isDone = true };
        }

        public static Scene GetActiveScene() => activeScene;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
