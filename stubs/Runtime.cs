// Stand-in for Unity's runtime services: Time, Input, Camera, Application, SceneManager,
// PlayerPrefs (in memory), Debug, Random and the coroutine waits. Screen and world coordinates are
// one; the platform is Android.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;

        public static float time
        {
            get { return (float)Engine.time; }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Engine.mouse; }
        }

        public static int touchCount
        {
            get { return Engine.TouchCount; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is simulated; any other button always gives false, unlike Unity, which
            // also reports the right and middle buttons.
            return button == 0 && Engine.mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Engine.mouseUp;
        }
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public float orthographicSize = 10f;

        // The camera on the active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                GameObject o = GameObject.FindWithTag("MainCamera");
                return o == null ? null : o.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer, IPhonePlayer, Android
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static string loadedLevelName
        {
            get { return Engine.sceneName; }
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name);
        }

        public static void LoadLevel(int index)
        {
            Engine.LoadScene(Engine.Scenes[index]);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The max is excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = generator.NextDouble() * 2 * Math.PI;
                double radius = Math.Sqrt(generator.NextDouble());
                return new Vector2((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius));
            }
        }
    }

    public class YieldInstruction
    {
    }

    // Waits in scaled time, so Time.timeScale = 0 holds it.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name
        {
            // Both properties read the current scene each time they are read, so a Scene kept
            // across a load reports the new scene, unlike Unity, where a Scene keeps naming the
            // scene it was taken from.
            get { return Engine.sceneName; }
        }

        public int buildIndex
        {
            get { return Engine.Scenes.IndexOf(Engine.sceneName); }
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene();
        }

        public static void LoadScene(string name)
        {
            Engine.LoadScene(name);
        }
    }
}
