// Stand-in for the Unity engine: scene loading by build index and the two UI widgets that src/ uses.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        /// <summary>The start hands in the code that builds each scene, in place of the engine's scene files.</summary>
        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

        public static void LoadScene(int buildIndex)
        {
            Engine.Clear();
            scenes[buildIndex]();
        }

        public static AsyncOperation LoadSceneAsync(int buildIndex)
        {
            var operation = new AsyncOperation();
            Engine.loading = (operation, buildIndex);
            return operation;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }
}
