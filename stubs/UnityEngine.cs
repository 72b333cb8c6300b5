// Stand-in for the Unity engine: only the members that the scripts in src/ call. Sound and
// vibration are written to the console; LoadScene hands the scene index on to the start program.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static int Abs(int value)
        {
            return Math.Abs(value);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("The phone vibrates.");
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Values stay in memory for this run only, unlike Unity, which keeps PlayerPrefs on disk
        /// between runs.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static string persistentDataPath = ".";
    }

    public static class JsonUtility
    {
        private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> sceneLoading;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Calls the handler at once and loads nothing; Unity loads the scene on the next
            // frame.
            sceneLoading(sceneBuildIndex);
        }
    }
}
