// A stand-in for the Unity engine: time, input, the log and the frame loop that the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        internal static Dictionary<string, float> axes = new();
        internal static HashSet<KeyCode> pressed = new(), down = new();

        // Set by the host: the pointer in screen pixels.
        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        // Stand-in only: holds an axis ("Horizontal", "Vertical") at a value.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        // Stand-in only: the key goes down in the next frame.
        public static void PressKey(KeyCode key) => pressed.Add(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Stand-in only: the engine's part, run by the host one frame at a time.
    public static class Engine
    {
        internal static List<GameObject> objects = new();
        internal static List<(Object obj, float at)> destroyAt = new();
        static List<(IEnumerator routine, MonoBehaviour owner, float wakeAt, int frame)> routines = new();
        static int frame;

        // The objects in the scene, prefabs and destroyed ones left out.
        public static IEnumerable<GameObject> Scene => objects.Where(o => o.inScene).ToList();

        internal static IEnumerable<T> InScene<T>() where T : Component =>
            Scene.SelectMany(o => o.components.OfType<T>()).ToList();

        // Empties the scene and resets time and input.
        public static void Clear()
        {
            objects.Clear();
            destroyAt.Clear();
            routines.Clear();
            Physics2D.touching.Clear();
            Input.axes.Clear();
            Input.pressed.Clear();
            Input.mousePosition = Vector3.zero;
            Time.time = frame = 0;
        }

        // One frame: Awake and Start for new behaviours, FixedUpdate, the physics step, Update,
        // coroutines, LateUpdate; then the objects whose Destroy time has come leave.
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.down = Input.pressed;
            Input.pressed = new();
            foreach (MonoBehaviour m in Behaviours().Where(m => !m.started))
            {
                m.started = true;
                m.Call("Awake", null);
                m.Call("Start", null);
            }
            Send("FixedUpdate");
            Physics2D.Step();
            Send("Update");
            foreach (var r in routines.ToList())
                if (r.frame < frame && r.wakeAt <= Time.time && routines.Remove(r) && r.owner) Resume(r.routine, r.owner);
            Send("LateUpdate");
            foreach (var d in destroyAt.Where(d => d.at <= Time.time).ToList())
            {
                destroyAt.Remove(d);
                Remove(d.obj);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() => InScene<MonoBehaviour>().Where(m => m.enabled);

        static void Send(string methodName)
        {
            foreach (MonoBehaviour m in Behaviours())
                if (m.started && m.enabled) m.Call(methodName, null);
        }

        internal static void Resume(IEnumerator routine, MonoBehaviour owner)
        {
            try
            {
                if (routine == null || !routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((routine, owner, Time.time + wait, frame));
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is not GameObject o) return;
            o.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in o.transform) Remove(child.gameObject);
            objects.Remove(o);
        }
    }
}
