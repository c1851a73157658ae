// Stand-in for Unity's engine, not Unity: its loop kept as small as the game's scripts allow.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // Loads scenes made by registered builders and runs frames, as the Unity player would.
    public static class Engine
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        public static void Load(string scene)
        {
            objects = new List<GameObject>();
            builders[scene]();
            foreach(GameObject o in objects)
            {
                o.SendMessage("Awake");
            }
        }

        // One frame with these keys pressed: Start once and Update for each enabled script, then the Animators.
        public static void Frame(params string[] keys)
        {
            Input.keysDown.UnionWith(keys);
            foreach(GameObject o in objects)
            {
                foreach(MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                {
                    if(o.activeSelf && script.enabled)
                    {
                        if(!script.started)
                        {
                            script.started = true;
                            Call(script, "Start");
                        }
                        Call(script, "Update");
                    }
                }
            }
            foreach(GameObject o in objects)
            {
                Animator animator = o.GetComponent<Animator>();
                if(animator != null && o.activeSelf && animator.enabled)
                {
                    animator.Run();
                }
            }
            Input.keysDown.Clear();
            if(pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        // Calls a script's method by name, private or not; what it throws goes to the log and the frame goes on.
        internal static void Call(MonoBehaviour script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(script, null);
            }
            catch(TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public static class Input
    {
        internal static readonly HashSet<string> keysDown = new HashSet<string>();

        public static bool GetKeyDown(string name)
        {
            return keysDown.Contains(name);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a fixed sixtieth of a second, unlike Unity, where deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    // The log goes to standard error, so that standard output stays the screen.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is loaded anew once the current frame ends.
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
