// Stand-ins for Unity's UI, scene and ads modules: only the members that the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
        public FontStyle fontStyle;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.buildIndex = Engine.activeScene;
            return scene;
        }

        // As in Unity, the load takes effect on the next frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!Engine.scenes.ContainsKey(sceneBuildIndex))
            {
                Console.WriteLine("no scene " + sceneBuildIndex + " to load");
                return;
            }
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.Advertisements
{
    // An ad service is not rebuilt here: showing an ad prints that one was shown.
    public static class Advertisement
    {
        public static void Show()
        {
            Console.WriteLine("ad shown");
        }
    }
}
