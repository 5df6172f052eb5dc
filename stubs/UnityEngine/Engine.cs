// Plain stand-in for Unity's engine services (not the real engine): time, input set by the host, raycasts
// and triggers between box colliders, PlayerPrefs kept in memory, the console log, and the scenes with
// their frame loop (0.02 s a frame: OnEnable, Start, FixedUpdate, triggers, Update, then a scene load).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    // Set by the host between frames: a pointer (mouse, or one touch where no mouse is present) and keys.
    public static class Input
    {
        public static bool mousePresent { get; set; } = true;
        public static Vector3 mousePosition { get; set; }
        public static bool pointerDown;
        public static readonly HashSet<string> keysDown = new HashSet<string>();

        // As on a phone, a touch also stands for mouse button 0.
        public static bool GetMouseButton(int button) { return button == 0 && pointerDown; }
        public static int touchCount { get { return !mousePresent && pointerDown ? 1 : 0; } }
        public static Touch GetTouch(int index) { return new Touch { position = mousePosition }; }
        public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
    }

    public static class Physics
    {
        // The nearest active box collider that the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider>(false))
            {
                c.Bounds(out Vector3 centre, out Vector3 ext);
                float enter = float.MinValue, exit = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { centre.x - ext.x, centre.y - ext.y, centre.z - ext.z }, hi = { centre.x + ext.x, centre.y + ext.y, centre.z + ext.z };
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-6f) { miss = o[i] < lo[i] || o[i] > hi[i]; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (!miss && enter >= 0 && enter <= exit && enter <= maxDistance && enter < best)
                {
                    best = enter;
                    hitInfo = new RaycastHit { collider = c, distance = enter };
                }
            }
            return hitInfo.collider != null;
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Every pair of active colliders that overlap, one of them a trigger: enter on the first frame, stay on each.
        internal static void Triggers()
        {
            var now = new HashSet<(Collider, Collider)>();
            BoxCollider[] all = Object.FindObjectsOfType<BoxCollider>(false);
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    BoxCollider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    bool enter = !touching.Contains((a, b));
                    foreach (string message in enter ? new[] { "OnTriggerEnter", "OnTriggerStay" } : new[] { "OnTriggerStay" })
                    {
                        SceneManager.Send(a.gameObject, message, b);
                        SceneManager.Send(b.gameObject, message, a);
                    }
                }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 ca, out Vector3 ea);
            b.Bounds(out Vector3 cb, out Vector3 eb);
            return Math.Abs(ca.x - cb.x) < ea.x + eb.x && Math.Abs(ca.y - cb.y) < ea.y + eb.y && Math.Abs(ca.z - cb.z) < ea.z + eb.z;
        }
    }

    // Kept in memory for the run: a new run is a new install.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    // Prints to the console; a message that was logged in the frame just before is not printed again.
    public static class Debug
    {
        static HashSet<string> lastFrame = new HashSet<string>(), thisFrame = new HashSet<string>();

        static void Print(string line)
        {
            if (!lastFrame.Contains(line)) Console.WriteLine(line);
            thisFrame.Add(line);
        }

        public static void Log(object message) { Print(message + ""); }
        public static void LogWarning(object message) { Print("Warning: " + message); }
        public static void LogError(object message) { Print("Error: " + message); }

        internal static void EndFrame()
        {
            lastFrame = thisFrame;
            thisFrame = new HashSet<string>();
        }
    }

    public enum ScreenOrientation { Portrait }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The build list, filled by the host: each scene's name and the code that builds its objects.
        public static readonly List<(string name, Action build)> buildSettings = new List<(string, Action)>();
        public static event Action<Scene> sceneLoaded;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static int pending = -1;
        static bool loading;

        public static Scene GetActiveScene() { return active; }

        // Takes effect after the frame, as in Unity.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < buildSettings.Count) pending = sceneBuildIndex;
            else Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
        }

        public static void LoadScene(string sceneName)
        {
            int index = buildSettings.FindIndex(s => s.name == sceneName);
            if (index >= 0) pending = index;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
        }

        // Loads at once (for the host): the scene's objects go, the new scene's build runs, and its behaviours are enabled.
        public static void Load(int index)
        {
            objects.Clear();
            active = new Scene { name = buildSettings[index].name, buildIndex = index };
            loading = true;
            buildSettings[index].build();
            loading = false;
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) Call(go, "OnEnable");
            if (sceneLoaded != null) sceneLoaded(active);
        }

        // One frame: Start for newly active behaviours, FixedUpdate, the triggers, Update, then a pending load.
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>(false))
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Invoke(b, "Start");
                }
            Each("FixedUpdate");
            Physics.Triggers();
            Each("Update");
            Debug.EndFrame();
            int load = pending;
            pending = -1;
            if (load >= 0) Load(load);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>(false))
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Invoke(b, message);
        }

        internal static void Enable(GameObject go)
        {
            if (!loading) Call(go, "OnEnable");
        }

        // Calls the message on the active behaviours of the object and of its active children.
        static void Call(GameObject go, string message)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.enabled) Invoke(b, message);
            foreach (Transform child in go.transform.children.ToArray()) Call(child.gameObject, message);
        }

        internal static void Send(GameObject go, string message, Collider other)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.enabled && go.activeInHierarchy) Invoke(b, message, other);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Unity finds the message methods by name, private ones too; an exception is logged and the frame goes on.
        static void Invoke(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }
}
