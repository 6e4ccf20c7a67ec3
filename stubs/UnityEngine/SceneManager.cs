// Stand-in for the engine (UnityEngine.SceneManagement): not Unity itself, only the plain behaviour the scripts need.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        internal readonly List<GameObject> objects = new List<GameObject>();

        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// Loads the scenes of the host's build settings: the old scene is unloaded, the new one built,
    /// then its scripts get Awake and Start.
    /// </summary>
    public static class SceneManager
    {
        private static Scene _activeScene;

        /// <summary>
        /// The host's build settings: each scene's name, in build order, and what builds its objects.
        /// </summary>
        public static List<(string name, Action build)> buildSettings = new List<(string name, Action build)>();

        public static Scene GetActiveScene() => _activeScene;

        public static void LoadScene(string sceneName)
        {
            LoadScene(buildSettings.FindIndex(scene => scene.name == sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (_activeScene != null)
            {
                EngineLoop.Unload(_activeScene);
            }
            _activeScene = new Scene { name = buildSettings[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
            buildSettings[sceneBuildIndex].build();
            EngineLoop.Load(_activeScene);
        }
    }
}
