// Stands in for the Unity engine: the player loop, time, keys and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's part of the player: runs frames and starts afresh.
    /// </summary>
    public static class EngineLoop
    {
        public static int frameCount { get; private set; }

        /// <summary>
        /// One frame: a pending scene load, Starts, the input (the event system's turn), Updates,
        /// coroutines, then time moves on and pressed keys are released.
        /// </summary>
        public static void RunFrame(Action _input = null)
        {
            SceneManager.LoadPending();

            foreach (Component component in LiveComponents())
            {
                if (component.enabled && !component.started)
                {
                    component.started = true;
                    component.Send("Start");
                }
            }

            _input?.Invoke();

            foreach (Component component in LiveComponents())
                if (component.enabled && component.started) component.Send("Update");

            foreach (Coroutine coroutine in Coroutine.running.ToList())
                if (Coroutine.running.Contains(coroutine)) coroutine.Step();

            Input.pressed.Clear();
            frameCount++;
        }

        public static void Reset()
        {
            GameObject.all.Clear();
            Coroutine.running.Clear();
            SceneManager.sceneLoaded = null;
            Time.timeScale = 1;
        }

        private static List<Component> LiveComponents() => GameObject.all.SelectMany(go => go.components).Where(component => component.enabled).ToList();
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float unscaledDeltaTime => 0.02f;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public enum KeyCode
    {
        B,
        C,
        K,
        T
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode _key) => pressed.Contains(_key);

        /// <summary>
        /// Host only: the key counts as pressed during the next frame.
        /// </summary>
        public static void Press(KeyCode _key) => pressed.Add(_key);
    }

    public static class Application
    {
        /// <summary>
        /// The save folder; the environment variable UNITY_PERSISTENT_DATA_PATH points it elsewhere.
        /// </summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game");

        public static void Quit()
        {
            foreach (Component component in GameObject.all.SelectMany(go => go.components).ToList()) component.Send("OnApplicationQuit");
        }
    }
}
