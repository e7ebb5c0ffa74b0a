// Stand-in for the Unity engine's host side (UnityEngine): the scene, the frame loop in Unity's order,
// messages found by name, coroutines, trigger overlap, time, screen, input, the application and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
        internal static int frame;

        // This frame's input, set by the host before Frame().
        public static Vector2? click, touch;
        public static KeyCode? key;
        public static string typed;
        public static bool quit;

        public static void Load()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = frame = 0;
            quit = false;
            GUI.focus = -1;
            GUI.shown = "";
            Random.source = new System.Random(1);
        }

        static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            var behaviours = All<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Triggers();
            foreach (var b in behaviours) Send(b, "Update");
            foreach (var r in routines.ToArray())
                if (r.frame < frame && Time.time >= r.until)
                {
                    (r.routine.Current as WWW)?.Wait();
                    if (!Step(r)) routines.Remove(r);
                }
            foreach (var a in All<Animation>()) a.Advance(Time.deltaTime);
            GUI.Begin();
            foreach (var b in behaviours) Send(b, "OnGUI");
            GUI.End();
            click = touch = null;
            key = null;
            typed = null;
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            try
            {
                b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        // Spheres that overlap, or stop overlapping, send OnTriggerEnter or OnTriggerExit to both objects.
        static void Triggers()
        {
            // Any two overlapping sphere colliders on different objects get trigger messages here;
            // Unity also needs a Rigidbody on one of them and at least one collider marked as a
            // trigger.
            var colliders = All<SphereCollider>();
            foreach (var a in colliders)
                foreach (var b in colliders.SkipWhile(c => c != a).Skip(1).Where(c => c.gameObject != a.gameObject))
                {
                    bool hit = Vector3.Distance(a.transform.position, b.transform.position) < a.worldRadius + b.worldRadius;
                    if (hit ? !touching.Add((a, b)) : !touching.Remove((a, b))) continue;
                    string message = hit ? "OnTriggerEnter" : "OnTriggerExit";
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>()) Send(m, message, b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>()) Send(m, message, a);
                }
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Coroutine { routine = routine };
            if (Step(r)) routines.Add(r);
            return r;
        }

        static bool Step(Coroutine r)
        {
            r.frame = frame;
            if (!r.routine.MoveNext()) return false;
            r.until = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            return true;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal int frame;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// This is a fixed 0.02-second step every frame, whereas Unity's deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 640;
        public static int height { get; private set; } = 960;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
        public static Touch[] touches => Engine.touch is Vector2 p ? new[] { new Touch { position = p } } : new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    // The phone's on-screen keyboard: out while a text field has the focus.
    public class iPhoneKeyboard
    {
        public static bool visible => GUI.focus >= 0;
    }
}
