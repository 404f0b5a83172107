// Plain stand-in for the Unity engine (not rebuilt): only the members that the scripts call.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static void print(object message) => Debug.Log(message);
        /// <summary>
        /// Here the method runs on a new thread after the delay, unlike Unity, which invokes it on
        /// the main thread.
        /// </summary>
        public void Invoke(string methodName, float time) => new Thread(() =>
            { Thread.Sleep(TimeSpan.FromSeconds(time)); GetType().GetMethod(methodName, AnyInstance).Invoke(this, null); }).Start();
    }

    public class GameObject
    {
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T();
            // Start runs immediately after Awake here, while Unity defers Start until before the
            // first frame update.
            foreach (var step in new[] { "Awake", "Start" }) typeof(T).GetMethod(step, MonoBehaviour.AnyInstance)?.Invoke(component, null);
            return component;
        }
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class PlayerPrefs
    {
        static readonly ConcurrentDictionary<string, int> ints = new();
        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        public static void LoadLevel(int level) { loadedLevel = level; Debug.Log("Level " + level + " reloaded"); }
    }
}

namespace UnityEngine.UI { public class Text { public string text; } }
