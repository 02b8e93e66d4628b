// A stand-in for the Unity engine: only the members that src/ and example/Program.cs call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        private readonly List<Component> components = new();
        public bool activeSelf = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the parameterless method of that name, public or private, on each component.
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var received = false;
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
                method?.Invoke(component, null);
                received |= method != null;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>
        /// Only logs the clip's name, where Unity plays the sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip.name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary>
        /// Only raises quitting, where Unity also closes the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, float> values = new();

        public static int GetInt(string key) => (int)GetFloat(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Random
    {
        private static readonly System.Random random = new();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }
}

namespace UnityEngine.UI
{
    public class Text { public string text; }

    public class Slider { public float value; }

    public class RawImage { public Texture texture; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host builds it after the frame, so the last call in a frame wins.
        public static string sceneToLoad;

        /// <summary>
        /// Only records the name for the host to build, where Unity loads the scene itself.
        /// </summary>
        public static void LoadScene(string sceneName) => sceneToLoad = sceneName;
    }
}
