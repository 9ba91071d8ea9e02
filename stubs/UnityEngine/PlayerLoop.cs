// Stand-in for the Unity engine, which no registry serves: the player loop and scene loading.
// Frames of fixed simulated time call Start and Update, resume coroutines and load scenes; what a
// player would see or hear is printed with the simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Simulated milliseconds a frame.
        /// </summary>
        const int frameTime = 100;

        /// <summary>
        /// The live objects of the active scene.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static long frame, time;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame, resumeAt;
        }

        internal static void Print(string text) => Console.WriteLine($"[{time / 1000.0:0.0}s] {text}");

        /// <summary>
        /// One frame: Start on new scripts, Update on all, the coroutines that are due, then a
        /// pending scene load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += frameTime;
            StartNew();
            foreach (MonoBehaviour script in Scripts())
                if (script.started && Live(script))
                    Send(script, "Update");
            foreach (Routine routine in routines.ToList())
                if (routine.owner.gameObject.destroyed)
                    routines.Remove(routine);
                else if (frame > routine.frame && time >= routine.resumeAt)
                    Step(routine);
            SceneManager.EndOfFrame();
        }

        /// <summary>
        /// Runs the frames of the given simulated seconds.
        /// </summary>
        public static void Run(float seconds)
        {
            for (long end = time + (long)Math.Round(seconds * 1000); time < end;)
                Frame();
        }

        /// <summary>
        /// Two objects touch: the scripts of each get OnCollisionEnter2D with the other.
        /// </summary>
        public static void Collide(GameObject a, GameObject b)
        {
            foreach ((GameObject self, GameObject other) in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour script in self.components.OfType<MonoBehaviour>().ToList())
                    if (!self.destroyed)
                        Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }

        internal static void StartNew()
        {
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
            Step(new Routine { owner = owner, body = body });

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour script) =>
            !script.gameObject.destroyed && script.gameObject.activeSelf && script.enabled;

        /// <summary>
        /// Calls the script's message method, private or not, as the engine does; one that returns
        /// IEnumerator runs as a coroutine of the script.
        /// </summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                script.StartCoroutine(routine);
        }

        /// <summary>
        /// Resumes the routine up to its next yield: null waits a frame, WaitForSeconds its seconds.
        /// </summary>
        static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            routine.frame = frame;
            routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? (long)Math.Round(wait.seconds * 1000) : 0);
            routines.Add(routine);
        }

        internal static void Clear()
        {
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
            routines.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The build list: each scene's name and the code that fills it, as its scene file would.
        /// Set by the host.
        /// </summary>
        public static readonly List<(string name, Action fill)> scenes = new List<(string name, Action fill)>();
        static Scene active;
        static int next = -1;
        static AsyncOperation loading;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Replaces the active scene at the end of the frame.
        /// </summary>
        public static void LoadScene(string name) => next = scenes.FindIndex(scene => scene.name == name);

        /// <summary>
        /// The progress rises over frames to 0.9; the frame after, the scene is replaced and the
        /// operation is done.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int index) => loading = new AsyncOperation { scene = index };

        internal static void EndOfFrame()
        {
            if (loading != null && loading.progress < .9f)
                loading.progress = Math.Min(.9f, loading.progress + .3f);
            else if (loading != null)
            {
                next = loading.scene;
                loading.isDone = true;
                loading = null;
            }
            if (next < 0)
                return;
            PlayerLoop.Clear();
            active = new Scene { name = scenes[next].name, buildIndex = next };
            next = -1;
            PlayerLoop.Print("scene " + active.name + " loaded");
            scenes[active.buildIndex].fill();
            PlayerLoop.StartNew();
        }
    }
}
