// Stand-in for the Unity engine, which no registry serves: objects, components, sound, camera,
// input and the player's settings, with only the members that the game and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Takes a GameObject out of its scene at once: its scripts get no more messages and its
        /// colliders are no longer found.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject o = (GameObject)obj;
            if (o.destroyed)
                return;
            o.destroyed = true;
            PlayerLoop.objects.Remove(o);
            PlayerLoop.Print(o.name + " destroyed");
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>
        /// Creates the object in the active scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            if (value != activeSelf)
                PlayerLoop.Print(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the player loop resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// A sound: playing prints its name, and only while the source is enabled.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public override bool enabled
        {
            get => base.enabled;
            set
            {
                if (value != base.enabled)
                    PlayerLoop.Print(name + (value ? " enabled" : " disabled"));
                base.enabled = value;
            }
        }

        public void Play()
        {
            if (enabled && gameObject.activeSelf)
                PlayerLoop.Print("sound " + name);
        }
    }

    /// <summary>
    /// An orthographic camera over a fixed screen of 800 x 600 pixels that shows 10 world units
    /// from bottom to top (orthographic size 5), centred on the camera's position.
    /// </summary>
    public class Camera : Behaviour
    {
        public const float screenWidth = 800, screenHeight = 600, orthographicSize = 5;

        /// <summary>
        /// The camera tagged "MainCamera".
        /// </summary>
        public static Camera main => PlayerLoop.objects.Where(o => o.tag == "MainCamera" && o.activeSelf)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / screenHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - screenWidth / 2) * unit,
                centre.y + (position.y - screenHeight / 2) * unit, centre.z + position.z);
        }
    }

    public static class Input
    {
        /// <summary>
        /// The pointer in screen pixels, set by the host.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        public static void Log(object message) => PlayerLoop.Print("log: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// The addresses opened so far: no browser is started and no network is touched.
        /// </summary>
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// Set by Quit; the host ends the run when it is.
        /// </summary>
        public static bool hasQuit;

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            PlayerLoop.Print("open " + url);
        }

        public static void Quit()
        {
            hasQuit = true;
            PlayerLoop.Print("quit");
        }
    }

    /// <summary>
    /// Int values by key; with a file named by the host, they are read from it and written back to
    /// it, as key=value lines, on each SetInt.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        /// <summary>
        /// Host: reads the values from the file, or starts with none where there is no file.
        /// </summary>
        public static void Load(string path)
        {
            values.Clear();
            file = path;
            if (File.Exists(path))
                foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')))
                    values[pair[0]] = int.Parse(pair[1]);
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

        public static int RoundToInt(float value) => (int)Math.Round(value);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
