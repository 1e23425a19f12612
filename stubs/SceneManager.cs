// Stands in for the Unity engine's scene loading; the host builds each scene in code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pendingScene;
        private static Scene activeScene;

        public static UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>
        /// Takes effect at the start of the next frame.
        /// </summary>
        public static void LoadScene(string _sceneName) => pendingScene = _sceneName;

        /// <summary>
        /// Host only: what builds the scene of that name, as the editor's scene file would.
        /// </summary>
        public static void SetBuilder(string _sceneName, Action _build) => builders[_sceneName] = _build;

        /// <summary>
        /// Drops every object not kept by DontDestroyOnLoad, builds the scene, wakes it in creation
        /// order, then raises sceneLoaded.
        /// </summary>
        internal static void LoadPending()
        {
            if (pendingScene == null) return;

            activeScene = new Scene { name = pendingScene };
            pendingScene = null;

            GameObject.all.RemoveAll(go => !go.transform.root.gameObject.kept);
            Coroutine.running.RemoveAll(coroutine => !GameObject.all.Contains(coroutine.owner.gameObject));

            GameObject.building = true;
            builders[activeScene.name]();
            GameObject.building = false;

            foreach (GameObject go in GameObject.all.ToList())
                foreach (Component component in go.components.ToList())
                    if (go.activeInHierarchy) component.Enable();

            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}
