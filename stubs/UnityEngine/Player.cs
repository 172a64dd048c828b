// Stands in for the Unity engine: the player loop, coroutines, time and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Not Unity's API: the host's one call to run a frame, and the running scene's objects.
    /// </summary>
    public static class Player
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        /// <summary>Scaled seconds since launch, which WaitForSeconds counts.</summary>
        static double now;

        internal class Routine
        {
            public IEnumerator body;
            public double until;
        }

        /// <summary>
        /// One frame of that many seconds: a pending scene load, Start once for each new behaviour,
        /// Update for each active one, then the coroutines that are due, those waiting for the end of
        /// the frame last.
        /// </summary>
        public static void Frame(float seconds)
        {
            SceneManager.LoadPending();
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Input.BeginFrame();
            List<MonoBehaviour> fresh;
            // A Start may instantiate objects, whose own Start comes in the same frame.
            while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in fresh)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().ToList())
            {
                Call(behaviour, "Update");
            }
            Resume(r => !(r.body.Current is WaitForEndOfFrame) && now >= r.until);
            Resume(r => r.body.Current is WaitForEndOfFrame);
            Input.EndFrame();
        }

        /// <summary>The active objects of the running scene, each before its children.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            return Walk(roots);
        }

        static IEnumerable<GameObject> Walk(List<GameObject> objects)
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => Walk(o.transform.children).Prepend(o));
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled);
        }

        internal static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo found = behaviour.GetType().GetMethod(method, flags);
            found?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>Runs the routine at once up to its first yield.</summary>
        internal static void StartCoroutine(IEnumerator body)
        {
            Routine routine = new Routine { body = body };
            if (Step(routine))
            {
                routines.Add(routine);
            }
        }

        static void Resume(Func<Routine, bool> due)
        {
            foreach (Routine routine in routines.Where(due).ToList())
            {
                if (!Step(routine))
                {
                    routines.Remove(routine);
                }
            }
        }

        /// <summary>Runs the routine up to its next yield; false once it has ended.</summary>
        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return false;
            }
            routine.until = routine.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
            return true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending;

        /// <summary>Raised once the old scene is gone, so that the host builds the new one.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>As in Unity, the load is done at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            Player.roots.Clear();
            Player.routines.Clear();
            active = new Scene { name = pending };
            pending = null;
            sceneLoaded?.Invoke(active);
            if (!Player.Objects().Any())
            {
                throw new ArgumentException("Scene '" + active.name + "' couldn't be loaded: nothing builds it");
            }
        }
    }
}
