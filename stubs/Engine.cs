// Stand-in for the Unity engine, so the scripts run without it: the frame loop and its services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player loop: the host calls Frame once a frame. Behaviours run in the order they were made.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static bool loading;
        internal static double now;

        /// <summary>
        /// A running coroutine and the time it waits for.
        /// </summary>
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        /// <summary>
        /// Runs one frame of the given length: Start, Update, coroutines, LateUpdate.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            behaviours.RemoveAll(b => b.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
            foreach (var behaviour in behaviours.ToArray())
            {
                if (Live(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            Each("Update");
            foreach (var routine in routines.ToArray())
            {
                if (Live(routine.owner) && now >= routine.resumeAt && routines.Contains(routine))
                {
                    Step(routine);
                }
            }
            Each("LateUpdate");
        }

        static void Each(string method)
        {
            foreach (var behaviour in behaviours.ToArray())
            {
                if (Live(behaviour) && behaviour.started)
                {
                    Call(behaviour, method);
                }
            }
        }

        static bool Live(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForSeconds waits that long, anything else a frame.
        /// </summary>
        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.resumeAt = now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 1e-6);
        }

        /// <summary>
        /// Awakes the behaviours under an active object of the scene, once each.
        /// </summary>
        internal static void Wake(GameObject obj)
        {
            if (obj.asset || loading || !obj.activeInHierarchy)
            {
                return;
            }
            foreach (var behaviour in obj.GetComponentsInChildren<MonoBehaviour>(false))
            {
                if (!behaviour.woke)
                {
                    behaviour.woke = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        /// <summary>
        /// Calls a method without parameters, public or not, of the component's class or a base
        /// class; an exception is printed, as the engine's console would.
        /// </summary>
        internal static void Call(Component component, string name)
        {
            for (var type = component.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(component, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.Log(e.InnerException);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Frame time.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time => (float)Engine.now;
    }

    /// <summary>
    /// Loads assets through the loader that the host sets; what it builds is outside the scene and
    /// never awake.
    /// </summary>
    public static class Resources
    {
        public static Func<string, Object> loader;
        internal static int building;

        public static T Load<T>(string path) where T : Object
        {
            building++;
            try
            {
                return loader?.Invoke(path) as T;
            }
            finally
            {
                building--;
            }
        }
    }

    /// <summary>
    /// Yielded by a coroutine to wait some seconds.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Yielded by a coroutine to wait for the next frame.
    /// </summary>
    public class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// The console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The player; there is no browser, so an address is only printed.
    /// </summary>
    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }
}
